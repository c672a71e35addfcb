/*
 * Database access plus a few lookups and conversions. Each query method builds a fresh
 * SqlConnection from the DBConnection string and builds its command through Command, which turns
 * every Hashtable entry into a named parameter. The connection is disposed before the method
 * returns a DataSet, a row count or one value as text. Password hashing and registration-id
 * encryption both depend on the passkey setting read through Enc_Decyption.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EvdaDex.Classes
{
    public class DBFunctions
    {
        /// <summary>
        /// This is read when the object is built. If the DBConnection entry is missing, the indexer
        /// returns null and construction fails with a NullReferenceException.
        /// </summary>
        string connectionString = ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;

        public string PassKeyValue
        {
            get { return new Enc_Decyption().passkey; }
        }

        /// <summary>
        /// SHA-256 of the password and the pass key, as hex.
        /// </summary>
        public string CreatePasswordHash(string PASSWORD)
        {
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(PASSWORD + PassKeyValue));
            // BitConverter gives uppercase pairs such as "AB-CD-…"; dropping the dashes leaves 64
            // uppercase hex characters. Changing the passkey setting changes every hash.
            return BitConverter.ToString(hash).Replace("-", "");
        }

        /// <summary>
        /// The REGISTRATIONID as the clients carry it; Common.REG_HEADER reads it back.
        /// </summary>
        public string ENC_REGID(int REGISTRATIONID)
        {
            Enc_Decyption enc_dec = new Enc_Decyption();
            // The IV is random on each call, so the same id encrypts to a different string every
            // time; compare ids only after decrypting.
            return enc_dec.AES_Encrypt(REGISTRATIONID.ToString(), enc_dec.passkey);
        }

        public int SubscriptionStatus_Cases(string SUBSCRIPTION_STATUS)
        {
            // ToUpper makes the match case-insensitive, so "expired" gives 2. Any other text gives
            // 0, and null throws.
            switch (SUBSCRIPTION_STATUS.ToUpper())
            {
                case "ACTIVE":
                    return 1;
                case "EXPIRED":
                    return 2;
                default:
                    return 0;
            }
        }

        public string Game_Type(short GAME_TYPE)
        {
            switch (GAME_TYPE)
            {
                case 1:
                    return "T20";
                case 2:
                    return "ODI";
                case 3:
                    return "TEST";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Asks PayU's payment-status API for one transaction and returns its JSON.
        /// </summary>
        public JObject PayU_CheckPayment(string TRANSACTIONID)
        {
            string URL = ConfigurationManager.AppSettings["PAYU_PaystatusAPI"].ToString() + "?merchantKey=" + ConfigurationManager.AppSettings["PAYU_MERCHANT_KEY"].ToString() + "&merchantTransactionIds=" + Uri.EscapeDataString(TRANSACTIONID);
            // The transaction id is escaped into the query string, and the POST has an empty body.
            // An error HTTP status makes GetResponse throw a WebException, and a non-JSON reply
            // makes JObject.Parse throw; both reach the caller.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            request.Method = "POST";
            request.ContentLength = 0;
            request.Headers.Add("Authorization", ConfigurationManager.AppSettings["PAYU_AUTH_HEADER"].ToString());
            using (StreamReader responseReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                return JObject.Parse(responseReader.ReadToEnd());
            }
        }

        SqlCommand Command(SqlConnection con, string QUERY, Hashtable parameters, CommandType TYPE)
        {
            SqlCommand cmd = new SqlCommand(QUERY, con);
            cmd.CommandType = TYPE;
            foreach (DictionaryEntry entry in parameters)
            {
                // Keys become parameter names exactly as given, so they must carry the @ prefix.
                // Null values become DBNull, because a parameter whose Value is null is sent as
                // not supplied.
                cmd.Parameters.AddWithValue(entry.Key.ToString(), entry.Value ?? DBNull.Value);
            }
            return cmd;
        }

        DataSet Fill(string QUERY, Hashtable parameters, CommandType TYPE)
        {
            DataSet ds = new DataSet();
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                // No Open call is needed, because SqlDataAdapter.Fill opens a closed connection
                // and closes it again.
                new SqlDataAdapter(Command(con, QUERY, parameters, TYPE)).Fill(ds);
            }
            return ds;
        }

        public DataSet senddataset_SP(string SP_NAME, Hashtable parameters)
        {
            return Fill(SP_NAME, parameters, CommandType.StoredProcedure);
        }

        public DataSet senddataset_Parameter(string QUERY, Hashtable parameters)
        {
            return Fill(QUERY, parameters, CommandType.Text);
        }

        public int ExecuteQry_Parameter(string QUERY, Hashtable parameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                return Command(con, QUERY, parameters, CommandType.Text).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, "" when there is no row.
        /// </summary>
        public string SendValue_Parameter(string QUERY, Hashtable parameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                object value = Command(con, QUERY, parameters, CommandType.Text).ExecuteScalar();
                // A database NULL in that cell also becomes "", since DBNull.ToString returns an
                // empty string.
                return value == null ? "" : value.ToString();
            }
        }
    }
}
