// Stand-in for SQL Server, which can't be had here: a small TDS server on 127.0.0.1:1433 that takes
// System.Data.SqlClient's connections (PRELOGIN without encryption, LOGIN7) and hands each command
// on to MariaDB through MySqlConnector: SQL batches, RPC sp_executesql with its typed parameters, and
// RPC calls of stored procedures by name (matched onto the MariaDB procedure's p_-prefixed
// parameters; NULL for those not sent). Every result set goes back in order; a failure goes back as
// an ERROR token. Only the T-SQL forms the application sends and MariaDB lacks are rewritten.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MySqlConnector;

class TdsServer
{
    static string mariaDb;

    static void Main(string[] args)
    {
        mariaDb = args.Length > 0 ? args[0] : "Server=127.0.0.1;User ID=evdadex;Password=evdadex;Database=EvdaDex";
        mariaDb += ";AllowUserVariables=true;AllowZeroDateTime=false";
        TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 1 ? int.Parse(args[1]) : 1433);
        listener.Start();
        Console.WriteLine("TDS stand-in listening on " + listener.LocalEndpoint);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Task.Run(() => Serve(client));
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        using (MySqlConnection db = new MySqlConnection(mariaDb))
        {
            try
            {
                while (true)
                {
                    byte type;
                    byte[] message = ReadMessage(stream, out type);
                    if (message == null) return;
                    TdsWriter reply = new TdsWriter();
                    switch (type)
                    {
                        case 0x12: PreLogin(reply); break;
                        case 0x10: Login(reply); break;
                        case 0x01: Batch(db, message, reply); break;
                        case 0x03: Rpc(db, message, reply); break;
                        // Any other message type gets only an empty DONE token and is otherwise
                        // ignored. SQL Server acts on such requests, for instance the transaction
                        // manager requests SqlClient sends for BeginTransaction.
                        default: reply.Done(0xFD, 0, 0); break;
                    }
                    reply.Send(stream, 0x04);
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.WriteLine(ex); }
        }
    }

    static byte[] ReadMessage(Stream stream, out byte type)
    {
        MemoryStream message = new MemoryStream();
        type = 0;
        while (true)
        {
            byte[] header = ReadExactly(stream, 8);
            if (header == null) return null;
            type = header[0];
            int length = (header[2] << 8) | header[3];
            message.Write(ReadExactly(stream, length - 8));
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n == 0) return null;
            read += n;
        }
        return buffer;
    }

    static void PreLogin(TdsWriter reply)
    {
        // VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, THREADID, MARS, then the data.
        byte[][] options = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            reply.Byte((byte)i);
            reply.Bytes(new byte[] { (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
            offset += options[i].Length;
        }
        reply.Byte(0xFF);
        foreach (byte[] option in options) reply.Bytes(option);
    }

    /// <summary>
    /// The LOGIN7 message is never read, so the user, password and requested database are ignored
    /// and every login succeeds. SQL Server instead checks the credentials and switches to the
    /// requested database.
    /// </summary>
    static void Login(TdsWriter reply)
    {
        reply.EnvChange(1, "EvdaDex", "master");
        reply.Byte(0xE3); reply.Short(8); reply.Byte(7); reply.Byte(5); reply.Bytes(TdsWriter.Collation); reply.Byte(0);
        reply.EnvChange(4, "4096", "4096");
        TdsWriter ack = new TdsWriter();
        ack.Byte(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("Microsoft SQL Server"); ack.Bytes(new byte[] { 16, 0, 0, 0 });
        reply.Byte(0xAD); reply.Short(ack.Length); reply.Bytes(ack.ToArray());
        reply.Done(0xFD, 0, 0);
    }

    static int SkipAllHeaders(byte[] message)
    {
        return BitConverter.ToInt32(message, 0);
    }

    static void Batch(MySqlConnection db, byte[] message, TdsWriter reply)
    {
        int start = SkipAllHeaders(message);
        string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
        Run(db, Rewrite(sql), new List<MySqlParameter>(), reply, false);
    }

    static void Rpc(MySqlConnection db, byte[] message, TdsWriter reply)
    {
        TdsReader r = new TdsReader(message, SkipAllHeaders(message));
        int nameLength = r.UShort();
        string procedure = nameLength == 0xFFFF ? "#" + r.UShort() : r.Unicode(nameLength);
        r.UShort();
        List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
        while (r.More)
        {
            string name = r.Unicode(r.Byte());
            r.Byte();
            values.Add(new KeyValuePair<string, object>(name, r.Value()));
        }
        if (procedure == "#10")
        {
            // sp_executesql: @stmt, @params, then the values.
            List<MySqlParameter> parameters = values.Skip(2).Select(v => new MySqlParameter(v.Key, v.Value)).ToList();
            Run(db, Rewrite((string)values[0].Value), parameters, reply, true);
        }
        else
        {
            Open(db);
            List<string> names = new List<string>();
            using (MySqlCommand cmd = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA=DATABASE() AND SPECIFIC_NAME=@name AND PARAMETER_MODE IS NOT NULL ORDER BY ORDINAL_POSITION", db))
            {
                cmd.Parameters.AddWithValue("@name", procedure);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read()) names.Add(reader.GetString(0));
            }
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            foreach (string name in names)
            {
                string sent = "@" + name.Substring(2);
                object value = values.Where(v => string.Equals(v.Key, sent, StringComparison.OrdinalIgnoreCase)).Select(v => v.Value).FirstOrDefault();
                parameters.Add(new MySqlParameter("@" + name, value ?? DBNull.Value));
            }
            Run(db, "CALL " + procedure + "(" + string.Join(",", parameters.Select(p => p.ParameterName)) + ")", parameters, reply, true);
        }
    }

    static string Rewrite(string sql)
    {
        sql = Regex.Replace(sql, @"\s*WITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"GETDATE\s*\(\s*\)", "NOW()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"(\w+)\s*\+=\s*", "$1=$1+");
        sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
        return sql;
    }

    static void Open(MySqlConnection db)
    {
        if (db.State != ConnectionState.Open) db.Open();
    }

    static void Run(MySqlConnection db, string sql, List<MySqlParameter> parameters, TdsWriter reply, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            Open(db);
            using (MySqlCommand cmd = new MySqlCommand(sql, db))
            {
                cmd.Parameters.AddRange(parameters.ToArray());
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            for (int i = 0; i < row.Length; i++)
                            {
                                try { row[i] = reader.GetValue(i); } catch (Exception) { row[i] = DBNull.Value; }
                            }
                            rows.Add(row);
                        }
                        reply.ResultSet(reader, rows);
                        reply.Done(done, 0x11, rows.Count);
                    } while (reader.NextResult());
                    int affected = Math.Max(reader.RecordsAffected, 0);
                    // No output parameter values are ever sent back after an RPC, whereas SQL
                    // Server returns a procedure's output parameters to the client.
                    if (rpc) { reply.Byte(0x79); reply.Int(0); reply.Done(0xFE, 0x10, affected); }
                    else reply.Done(0xFD, 0x10, affected);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message + " :: " + sql);
            TdsWriter error = new TdsWriter();
            // Every failure goes out with the same fixed error number, state, class and line,
            // whatever MariaDB reported; only the message text differs. SQL Server sends the
            // number of the actual error, so a client reading SqlException.Number here always sees
            // the same value.
            error.Int(50000); error.Byte(1); error.Byte(16);
            error.Short(ex.Message.Length); error.Bytes(Encoding.Unicode.GetBytes(ex.Message));
            error.BVarChar("EvdaDex"); error.BVarChar(""); error.Int(1);
            reply.Byte(0xAA); reply.Short(error.Length); reply.Bytes(error.ToArray());
            reply.Done(rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0);
        }
    }
}

class TdsReader
{
    readonly byte[] data;
    int position;

    public TdsReader(byte[] data, int position)
    {
        this.data = data;
        this.position = position;
    }

    public bool More { get { return position < data.Length; } }
    public byte Byte() { return data[position++]; }
    public int UShort() { int v = BitConverter.ToUInt16(data, position); position += 2; return v; }
    public byte[] Take(int count) { byte[] v = new byte[count]; Array.Copy(data, position, v, 0, count); position += count; return v; }
    public string Unicode(int chars) { return Encoding.Unicode.GetString(Take(chars * 2)); }

    /// <summary>TYPE_INFO and the value of one RPC parameter.</summary>
    public object Value()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F:
                {
                    Byte();
                    int length = Byte();
                    if (length == 0) return DBNull.Value;
                    byte[] v = Take(length);
                    if (type == 0x68) return v[0] != 0;
                    if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(v, 0) : BitConverter.ToDouble(v, 0);
                    if (type == 0x6F) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(BitConverter.ToUInt32(v, 4) * 10 / 3.0);
                    return length == 1 ? v[0] : length == 2 ? BitConverter.ToInt16(v, 0) : length == 4 ? BitConverter.ToInt32(v, 0) : (object)BitConverter.ToInt64(v, 0);
                }
            case 0xE7: case 0xEF:
                {
                    int max = UShort();
                    Take(5);
                    if (max == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(Take(8), 0);
                        if (total == ulong.MaxValue) return DBNull.Value;
                        MemoryStream chunks = new MemoryStream();
                        while (true)
                        {
                            int chunk = BitConverter.ToInt32(Take(4), 0);
                            if (chunk == 0) break;
                            chunks.Write(Take(chunk));
                        }
                        return Encoding.Unicode.GetString(chunks.ToArray());
                    }
                    int length = UShort();
                    return length == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(Take(length));
                }
            default:
                // Parameter types outside the cases above throw here, outside Run's handler. Serve
                // then logs the exception and closes the connection, while SQL Server accepts such
                // parameters.
                throw new NotSupportedException("TDS parameter type 0x" + type.ToString("X2"));
        }
    }
}

class TdsWriter
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly MemoryStream buffer = new MemoryStream();

    public int Length { get { return (int)buffer.Length; } }
    public byte[] ToArray() { return buffer.ToArray(); }
    public void Byte(byte v) { buffer.WriteByte(v); }
    public void Bytes(byte[] v) { buffer.Write(v, 0, v.Length); }
    public void Short(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
    public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
    public void BVarChar(string v) { Byte((byte)v.Length); Bytes(Encoding.Unicode.GetBytes(v)); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        Byte(0xE3); Short(3 + 2 * (newValue.Length + oldValue.Length)); Byte(type); BVarChar(newValue); BVarChar(oldValue);
    }

    public void Done(byte token, int status, long rows)
    {
        Byte(token); Short(status); Short(0xC1); Bytes(BitConverter.GetBytes(rows));
    }

    enum Kind { Int, Long, Bit, Float, DateTime, Text, LongText }

    static Kind KindOf(Type type, int column, List<object[]> rows)
    {
        if (type == typeof(bool)) return Kind.Bit;
        if (type == typeof(long) || type == typeof(ulong) || type == typeof(uint)) return Kind.Long;
        if (type == typeof(int) || type == typeof(short) || type == typeof(ushort) || type == typeof(byte) || type == typeof(sbyte)) return Kind.Int;
        // Decimal columns are sent as 8-byte floating point, so SqlDataReader yields a double for
        // them. SQL Server sends such columns with their decimal type.
        if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return Kind.Float;
        if (type == typeof(DateTime)) return Kind.DateTime;
        return rows.Any(r => Convert.ToString(r[column]).Length > 4000) ? Kind.LongText : Kind.Text;
    }

    public void ResultSet(MySqlDataReader reader, List<object[]> rows)
    {
        Kind[] kinds = new Kind[reader.FieldCount];
        Byte(0x81); Short(kinds.Length);
        for (int i = 0; i < kinds.Length; i++)
        {
            kinds[i] = KindOf(reader.GetFieldType(i), i, rows);
            Int(0); Short(0x0009);
            switch (kinds[i])
            {
                case Kind.Int: Byte(0x26); Byte(4); break;
                case Kind.Long: Byte(0x26); Byte(8); break;
                case Kind.Bit: Byte(0x68); Byte(1); break;
                case Kind.Float: Byte(0x6D); Byte(8); break;
                case Kind.DateTime: Byte(0x6F); Byte(8); break;
                case Kind.Text: Byte(0xE7); Short(8000); Bytes(Collation); break;
                case Kind.LongText: Byte(0xE7); Short(0xFFFF); Bytes(Collation); break;
            }
            BVarChar(reader.GetName(i));
        }
        foreach (object[] row in rows)
        {
            Byte(0xD1);
            for (int i = 0; i < row.Length; i++) Value(kinds[i], row[i]);
        }
    }

    void Value(Kind kind, object value)
    {
        bool isNull = value == null || value is DBNull;
        switch (kind)
        {
            case Kind.Int: if (isNull) Byte(0); else { Byte(4); Int(Convert.ToInt32(value)); } break;
            case Kind.Long: if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToInt64(value))); } break;
            case Kind.Bit: if (isNull) Byte(0); else { Byte(1); Byte(Convert.ToBoolean(value) ? (byte)1 : (byte)0); } break;
            case Kind.Float: if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(value))); } break;
            case Kind.DateTime:
                if (isNull) { Byte(0); break; }
                DateTime date = (DateTime)value;
                Byte(8);
                Int((date.Date - new DateTime(1900, 1, 1)).Days);
                Bytes(BitConverter.GetBytes((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 3 / 10)));
                break;
            case Kind.Text:
                if (isNull) { Short(0xFFFF); break; }
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value));
                Short(text.Length); Bytes(text);
                break;
            case Kind.LongText:
                if (isNull) { Bytes(BitConverter.GetBytes(ulong.MaxValue)); break; }
                byte[] plp = Encoding.Unicode.GetBytes(Convert.ToString(value));
                Bytes(BitConverter.GetBytes((ulong)plp.Length));
                if (plp.Length > 0) { Int(plp.Length); Bytes(plp); }
                Int(0);
                break;
        }
    }

    /// <summary>Sends the message in packets of at most 4096 bytes.</summary>
    public void Send(Stream stream, byte type)
    {
        byte[] data = ToArray();
        int offset = 0;
        byte packet = 1;
        do
        {
            int size = Math.Min(4096 - 8, data.Length - offset);
            bool last = offset + size >= data.Length;
            byte[] header = { type, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 };
            stream.Write(header, 0, 8);
            stream.Write(data, offset, size);
            offset += size;
        } while (offset < data.Length);
        stream.Flush();
    }
}
