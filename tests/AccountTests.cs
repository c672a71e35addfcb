/*
 * Checks the user service end to end against the running site. Each test creates its own account
 * through sign-up, so no test depends on another test's user. The tests then drive login, profile,
 * password change and mobile verification with that account's registration id and token.
 */
namespace EvdaDex.Tests;

public class AccountTests
{
    [Fact]
    public void SignUpReturnsTheNewRegistration()
    {
        Account user = new Account();
        // A second sign-up reuses the email of the account just created, with a different mobile,
        // and must answer 215 instead of 200.
        Reply again = Api.Post("/User.svc/SignUp", Account.Details(user.Email, "7000000000"));
        Assert.Equal(215, again.Status);
        // The first sign-up, made in the Account constructor, must have returned a token.
        Assert.NotEmpty(user.Token);
    }

    [Fact]
    public void LoginByEmailOrMobileAndOnlyWithTheRightPassword()
    {
        Account user = new Account();
        // A new account has subscription status 0 until a payment row exists.
        Reply byEmail = user.Login(user.Email, user.Password);
        Assert.Equal(200, byEmail.Status);
        Assert.Equal("Ravi Kumar", byEmail.Json.GetProperty("NAME").GetString());
        Assert.Equal(user.Mobile, byEmail.Json.GetProperty("MOBILE").GetString());
        Assert.Equal(0, byEmail.Json.GetProperty("SUBSCRIPTION_STATUS").GetInt32());
        // The mobile works as the login name too, and a wrong password answers 211, not 401.
        Assert.Equal(200, user.Login(user.Mobile, user.Password).Status);
        Assert.Equal(211, user.Login(user.Email, "wrong").Status);
    }

    [Fact]
    public void ProfileNeedsTheRegistrationHeader()
    {
        Account user = new Account();
        Reply profile = Api.Get("/User.svc/User_Profile", user.RegId, user.Token);
        Assert.Equal(200, profile.Status);
        Assert.Equal(user.Email, profile.Json.GetProperty("EMAIL").GetString());
        // Both a missing REGISTRATIONID header and an unknown one are refused with 401.
        Assert.Equal(401, Api.Get("/User.svc/User_Profile").Status);
        Assert.Equal(401, Api.Get("/User.svc/User_Profile", "not-a-registration").Status);
    }

    [Fact]
    public void ChangePasswordNeedsTheTokenAndReplacesThePassword()
    {
        Account user = new Account();
        // The registration id alone is not enough: a wrong USER_TOKEN answers 401 and leaves the
        // password as it was.
        Assert.Equal(401, Api.Post("/User.svc/Change_Password", new { PASSWORD = "new-secret" }, user.RegId, "wrong-token").Status);
        Assert.Equal(200, Api.Post("/User.svc/Change_Password", new { PASSWORD = "new-secret" }, user.RegId, user.Token).Status);
        // After the change the sign-up password "secret-1" fails with 211.
        Assert.Equal(211, user.Login(user.Email, user.Password).Status);
        Assert.Equal(200, user.Login(user.Email, "new-secret").Status);
    }

    [Fact]
    public void MobileIsVerifiedWithTheCodeItWasSent()
    {
        Account user = new Account();
        // Swaps the leading "8" for "6", so the number differs from every number Account
        // generates. For example, 8123456789 becomes 6123456789.
        string mobile = "6" + user.Mobile.Substring(1);
        // Posting without MOBILE_OTP asks for a code, which the reply returns as MOBILE_OTP.
        Reply sent = Api.Post("/User.svc/Verify_Mobile", new { MOBILE = mobile }, user.RegId, user.Token);
        Assert.Equal(200, sent.Status);
        string code = sent.Json.GetProperty("MOBILE_OTP").GetString();
        // Picks a code that is certain to differ from the one that was sent.
        string wrong = code == "000000" ? "111111" : "000000";
        Assert.Equal(209, Api.Post("/User.svc/Verify_Mobile", new { MOBILE = mobile, MOBILE_OTP = wrong }, user.RegId, user.Token).Status);
        Assert.Equal(200, Api.Post("/User.svc/Verify_Mobile", new { MOBILE = mobile, MOBILE_OTP = code }, user.RegId, user.Token).Status);
        // After verification, the new number is accepted as a login name and the login reports
        // MOBILE_VERIFY true.
        Reply login = user.Login(mobile, user.Password);
        Assert.Equal(200, login.Status);
        Assert.True(login.Json.GetProperty("MOBILE_VERIFY").GetBoolean());
    }
}
