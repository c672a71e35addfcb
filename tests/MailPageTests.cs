namespace EvdaDex.Tests;

public class MailPageTests
{
    [Fact]
    public void ResetMailShowsNameLinkAndSignature()
    {
        string page = Api.Get("/mails/email.aspx?rid=9001&mailid=1").Text;
        Assert.Contains("Dear Test Reader,", page);
        Assert.Matches(@"href=http://127\.0\.0\.1:8080/reset-password\.aspx\?header=false&token=[^$\s]+\$[^$\s]+\$[^$\s]+ ", page);
        Assert.Contains("Reset Your Password</a>", page);
        Assert.Contains("The EvdaDex team", page);
    }

    [Fact]
    public void UnknownRegistrationShowsBodyWithoutNameOrLink()
    {
        string page = Api.Get("/mails/email.aspx?rid=999999&mailid=1").Text;
        Assert.Contains("Dear ,", page);
        Assert.DoesNotContain("Reset Your Password", page);
        Assert.Contains("The EvdaDex team", page);
    }

    [Fact]
    public void WithoutMailIdThePageShowsNoMail()
    {
        string page = Api.Get("/mails/email.aspx?rid=9001").Text;
        Assert.DoesNotContain("Dear", page);
        Assert.DoesNotContain("The EvdaDex team", page);
    }
}
