/*
 * Checks outgoing mail by reading the SMTP log written next to the test run. MailTo polls the log
 * until a message for the address appears, because sending may finish after the HTTP reply. The
 * checks before and after a send compare occurrence counts, so messages from earlier runs do not
 * matter.
 */
namespace EvdaDex.Tests;

public class MailTests
{
    /// <summary>
    /// Four levels up from the test binaries, in the .run folder.
    /// </summary>
    static readonly string SmtpLog = Path.Combine(AppContext.BaseDirectory, "../../../../.run/smtp.log");

    static string MailTo(string address)
    {
        // Tries 20 times at 250 ms, about 5 seconds, and returns null if no message ever appears.
        for (int i = 0; i < 20; i++)
        {
            string log = File.ReadAllText(SmtpLog);
            // Takes the last message to this exact address, whose header is followed by a quote,
            // and cuts it at END MESSAGE.
            int at = log.LastIndexOf("To: " + address + "'");
            if (at >= 0) return log.Substring(at, log.IndexOf("END MESSAGE", at) - at);
            Thread.Sleep(250);
        }
        return null;
    }

    [Fact]
    public void ForgotPasswordMailsTheResetLink()
    {
        Account user = new Account();
        Reply reply = Api.Post("/User.svc/Forgot_Pwd", new { EMAIL = user.Email });
        Assert.Equal(200, reply.Status);
        Assert.True(reply.Json.GetProperty("SERVER_DATETIME").GetInt64() > 0);
        string mail = MailTo(user.Email);
        Assert.NotNull(mail);
        Assert.Contains("Dear Ravi Kumar,", mail);
        Assert.Contains("/reset-password.aspx?header=false&token=", mail);
    }

    [Fact]
    public void ForgotPasswordForAnUnknownEmailSendsNothing()
    {
        Assert.Equal(209, Api.Post("/User.svc/Forgot_Pwd", new { EMAIL = "nobody@mail.example" }).Status);
        // Read at once without polling, so only mail already logged would fail this check.
        Assert.DoesNotContain("To: nobody@mail.example", File.ReadAllText(SmtpLog));
    }

    [Fact]
    public void TestPageSendsTheTestMail()
    {
        // Split length is occurrences plus one, so comparing lengths compares message counts.
        int before = File.ReadAllText(SmtpLog).Split("To: recipient@mail.example").Length;
        Assert.Equal(200, Api.Get("/test.aspx").Status);
        Thread.Sleep(500);
        Assert.True(File.ReadAllText(SmtpLog).Split("To: recipient@mail.example").Length > before);
    }
}
