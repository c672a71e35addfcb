/*
 * Checks the behaviour that applies before any operation runs: the User-Agent gate, required-field
 * validation, and a plain test page.
 */
namespace EvdaDex.Tests;

public class HostTests
{
    [Fact]
    public void WrongUserAgentIsRefused()
    {
        Assert.Equal(401, Api.Get("/Games.svc/Home_Screen", agent: "wrong").Status);
    }

    [Fact]
    public void EmptyRequiredFieldAnswers400WithoutRunningTheOperation()
    {
        // An empty EMAIL is rejected with 400 before any mail is sent.
        Assert.Equal(400, Api.Post("/User.svc/Forgot_Pwd", new { EMAIL = "" }).Status);
    }

    [Fact]
    public void TestPageAnswers()
    {
        Reply page = Api.Get("/mails/testpage.aspx");
        Assert.Equal(200, page.Status);
        Assert.Contains("form1", page.Text);
    }
}
