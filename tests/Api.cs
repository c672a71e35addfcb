/*
 * Provides the shared plumbing for every test class. Reply holds a status code and a raw body. Api
 * sends requests to the local site with the app's User-Agent and, when given, the REGISTRATIONID
 * and USER_TOKEN headers, and it can run a scalar SQL statement on the site's database. Account
 * signs up a fresh user on construction and keeps its credentials for later calls. Parallel test
 * runs are switched off because tests change shared database rows and read a shared SMTP log.
 */
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using MySqlConnector;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvdaDex.Tests;

/// <summary>Calls the running site over HTTP the way the app does.</summary>
public record Reply(int Status, string Text)
{
    /// <summary>
    /// Parses the body again on each access. It throws if the body is not JSON, for example on an
    /// error page.
    /// </summary>
    public JsonElement Json => JsonDocument.Parse(Text).RootElement;
}

public static class Api
{
    /// <summary>
    /// Expected image and reset-link URLs in other tests start with this same address.
    /// </summary>
    public const string Site = "http://127.0.0.1:8080";
    /// <summary>
    /// Sent on every request by default. Any other value is refused with 401.
    /// </summary>
    public const string Agent = "EvdaDexApp";
    /// <summary>
    /// A single client serves all calls. Redirects are not followed, so a 3xx status comes back as
    /// it is.
    /// </summary>
    static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

    public static Reply Get(string path, string regid = null, string token = null, string agent = Agent)
    {
        // Null regid or token leaves that header off entirely.
        return Send(new HttpRequestMessage(HttpMethod.Get, Site + path), regid, token, agent);
    }

    public static Reply Post(string path, object body, string regid = null, string token = null, string agent = Agent)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Site + path);
        // Anonymous objects serialise with their property names unchanged, which gives the
        // service's uppercase field names.
        request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
        return Send(request, regid, token, agent);
    }

    static Reply Send(HttpRequestMessage request, string regid, string token, string agent)
    {
        // Adds headers without HttpClient's format checks, so arbitrary test values go out as
        // written.
        request.Headers.TryAddWithoutValidation("User-Agent", agent);
        if (regid != null) request.Headers.TryAddWithoutValidation("REGISTRATIONID", regid);
        if (token != null) request.Headers.TryAddWithoutValidation("USER_TOKEN", token);
        // Sends synchronously, and any status, including 4xx and 5xx, is returned rather than
        // thrown.
        HttpResponseMessage response = client.Send(request);
        return new Reply((int)response.StatusCode, response.Content.ReadAsStringAsync().Result);
    }

    /// <summary>Runs SQL straight on the MariaDB database behind the site.</summary>
    public static object Sql(string sql, params (string, object)[] parameters)
    {
        using MySqlConnection db = new MySqlConnection("Server=127.0.0.1;User ID=evdadex;Password=evdadex;Database=EvdaDex");
        // Opens a new connection per call, which is closed when the method returns.
        db.Open();
        using MySqlCommand cmd = new MySqlCommand(sql, db);
        // Names must match the placeholders in the SQL, including the "@".
        foreach ((string name, object value) in parameters) cmd.Parameters.AddWithValue(name, value);
        // Returns the first column of the first row, or null when no row comes back, as with
        // INSERT or UPDATE.
        return cmd.ExecuteScalar();
    }
}

/// <summary>A new user, signed up through the service.</summary>
public class Account
{
    /// <summary>
    /// Starts at a random 9-digit number so that accounts from earlier runs are not reused. Every
    /// later value stays 9 digits until the counter passes 999,999,999.
    /// </summary>
    static int next = Random.Shared.Next(100_000_000, 999_000_000);
    public readonly string Email, Mobile, Password = "secret-1";
    public readonly string RegId, Token;

    public Account()
    {
        int n = Interlocked.Increment(ref next);
        Email = "user" + n + "@mail.example";
        // The padding only matters for numbers under nine digits, which the range above does not
        // produce.
        Mobile = "8" + n.ToString().PadLeft(9, '0');
        Reply reply = Api.Post("/User.svc/SignUp", Details(Email, Mobile));
        // A failed sign-up fails the calling test right here.
        Assert.Equal(200, reply.Status);
        RegId = reply.Json.GetProperty("REGISTRATIONID").GetString();
        Token = reply.Json.GetProperty("USER_TOKEN").GetString();
    }

    /// <summary>
    /// Every account shares this name, password and device. Tests rely on "Ravi Kumar", "secret-1"
    /// and "udid-1".
    /// </summary>
    public static object Details(string email, string mobile)
    {
        return new { NAME = "Ravi Kumar", EMAIL = email, MOBILE = mobile, PASSWORD = "secret-1", LOGIN_DEVICE = "phone", UDID = "udid-1", DEVICE_PLATFORM = "android", DEVICE_INFO = "tests" };
    }

    /// <summary>Gives the user a paid period that has not ended.</summary>
    public void Subscribe()
    {
        // Adds a SUCCESS payment ending 30 days from now for the account's registration, found by
        // its email.
        Api.Sql("INSERT INTO STBL_PAYMENTS (REGISTRATIONID, PACKAGEID, PAYSTATUS, PAYDATE, PAYENDDATE) SELECT REGISTRATIONID, 9101, 'SUCCESS', NOW(), NOW() + INTERVAL 30 DAY FROM STBL_REGISTRATION WHERE EMAIL = @email", ("@email", Email));
    }

    public Reply Login(string emailOrMobile, string password)
    {
        // Sends no registration headers and reports the same device as sign-up.
        return Api.Post("/User.svc/User_Login", new { EMAIL_MOBILE = emailOrMobile, PASSWORD = password, LOGIN_DEVICE = "phone", UDID = "udid-1", DEVICE_PLATFORM = "android", DEVICE_INFO = "tests" });
    }
}
