using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using MySqlConnector;

namespace EvdaDex.Tests;

/// <summary>Calls the running site over HTTP the way the app does.</summary>
public record Reply(int Status, string Text)
{
    public JsonElement Json => JsonDocument.Parse(Text).RootElement;
}

public static class Api
{
    public const string Site = "http://127.0.0.1:8080";
    public const string Agent = "EvdaDexApp";
    static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

    public static Reply Get(string path, string regid = null, string token = null, string agent = Agent)
    {
        return Send(new HttpRequestMessage(HttpMethod.Get, Site + path), regid, token, agent);
    }

    public static Reply Post(string path, object body, string regid = null, string token = null, string agent = Agent)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Site + path);
        request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
        return Send(request, regid, token, agent);
    }

    static Reply Send(HttpRequestMessage request, string regid, string token, string agent)
    {
        request.Headers.TryAddWithoutValidation("User-Agent", agent);
        if (regid != null) request.Headers.TryAddWithoutValidation("REGISTRATIONID", regid);
        if (token != null) request.Headers.TryAddWithoutValidation("USER_TOKEN", token);
        HttpResponseMessage response = client.Send(request);
        return new Reply((int)response.StatusCode, response.Content.ReadAsStringAsync().Result);
    }

    /// <summary>Runs SQL straight on the MariaDB database behind the site.</summary>
    public static object Sql(string sql, params (string, object)[] parameters)
    {
        using MySqlConnection db = new MySqlConnection("Server=127.0.0.1;User ID=evdadex;Password=evdadex;Database=EvdaDex");
        db.Open();
        using MySqlCommand cmd = new MySqlCommand(sql, db);
        foreach ((string name, object value) in parameters) cmd.Parameters.AddWithValue(name, value);
        return cmd.ExecuteScalar();
    }
}
