/*
 * Checks the rendered password-reset mail page for seeded registrations 9001 and 9002. The tests
 * cover the greeting, the reset link, HTML encoding of the name, unknown or missing ids, and a
 * request made from another network address.
 */
using System.Diagnostics;

namespace EvdaDex.Tests;

public class MailPageTests
{
    [Fact]
    public void ResetMailShowsNameLinkAndSignature()
    {
        string page = Api.Get("/mails/email.aspx?rid=9001&mailid=1").Text;
        Assert.Contains("Dear Test Reader,", page);
        // The href is unquoted. The token holds three non-empty parts separated by "$" and is
        // ended by a space.
        Assert.Matches(@"href=http://127\.0\.0\.1:8080/reset-password\.aspx\?header=false&token=[^$\s]+\$[^$\s]+\$[^$\s]+ ", page);
        Assert.Contains("Reset Your Password</a>", page);
        Assert.Contains("The EvdaDex team", page);
    }

    [Fact]
    public void NameIsShownAsTextNotMarkup()
    {
        string page = Api.Get("/mails/email.aspx?rid=9002&mailid=1").Text;
        // The stored name's markup is HTML-encoded, so it shows as text.
        Assert.Contains("Dear &lt;b&gt;Bold&lt;/b&gt; Reader,", page);
        Assert.DoesNotContain("<b>Bold</b>", page);
    }

    [Fact]
    public void ResetMailIsNotShownToARequesterOutsideTheMachine()
    {
        ProcessStartInfo curl = new ProcessStartInfo("ip", "netns exec evdadex-outside curl -s -w %{http_code} http://10.77.0.1:8080/mails/email.aspx?rid=9001&mailid=1") { RedirectStandardOutput = true };
        using Process process = Process.Start(curl);
        string page = process.StandardOutput.ReadToEnd();
        // The page still answers 200 but carries neither a greeting nor a token.
        Assert.EndsWith("200", page);
        Assert.DoesNotContain("token=", page);
        Assert.DoesNotContain("Dear", page);
    }

    [Fact]
    public void UnknownRegistrationShowsBodyWithoutNameOrLink()
    {
        string page = Api.Get("/mails/email.aspx?rid=999999&mailid=1").Text;
        // An unknown registration leaves the name empty and drops the link, but keeps the
        // signature.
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
