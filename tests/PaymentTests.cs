/*
 * Runs the subscription payment endpoints end to end against a running service. The main test
 * fetches the package offer, creates an order, verifies it before and after marking it paid
 * through a separate test endpoint, then checks the status flag, end date and payment history.
 * Each test uses a fresh Account and sends its RegId with every call.
 */
using System.Text.Json;

namespace EvdaDex.Tests;

public class PaymentTests
{
    /// <summary>
    /// Builds the order body for a package with a fixed amount; the refusal test passes payMethod 2
    /// to get 211.
    /// </summary>
    static object Order(int packageId, int payMethod = 1)
    {
        return new { PAYAMOUNT = "199", DEVICE_PLATFORM = "android", PACKAGEID = packageId, PAY_TYPE = 1, PAY_METHOD = payMethod, PROD_INFO = "Monthly" };
    }

    static int Status(Account user)
    {
        return Api.Get("/User.svc/User_Subscription_Status", user.RegId).Json.GetProperty("SUBSCRIPTION_STATUS").GetInt32();
    }

    [Fact]
    public void PaidOrderStartsTheSubscription()
    {
        Account user = new Account();
        JsonElement offer = Api.Get("/User.svc/User_Subscription", user.RegId).Json;
        JsonElement monthly = offer.GetProperty("SUBSCRIPTION_PACKAGES").EnumerateArray().First(p => p.GetProperty("PACKAGEID").GetInt32() == 9101);
        Assert.Equal("http://127.0.0.1:8080/images/packages/monthly.png?alt=media", monthly.GetProperty("PACKAGE_IMAGE").GetString());
        Assert.Equal(2, monthly.GetProperty("PACKAGE_DETAILS").GetArrayLength());

        Reply order = Api.Post("/User.svc/Create_PAYMENT", Order(9101), user.RegId);
        Assert.Equal(200, order.Status);
        int paymentId = order.Json.GetProperty("PAYMENTID").GetInt32();
        string txnid = order.Json.GetProperty("TRANSACTIONID").GetString();
        object verify = new { PAYMENTID = paymentId, TRANSACTIONID = txnid, PAY_TYPE = 1, PAY_METHOD = 1, HASH = "hash" };

        // Before the transaction is marked paid, verify answers 211 and the status flag stays 0.
        Assert.Equal(211, Api.Post("/User.svc/Verify_PAYMENT", verify, user.RegId).Status);
        Assert.Equal(0, Status(user));

        // Marks the transaction paid through a test hook on port 8090, so the same verify body
        // then returns 200.
        new HttpClient().PostAsync("http://127.0.0.1:8090/test/mark-paid?txnid=" + txnid, null).Result.EnsureSuccessStatusCode();
        Assert.Equal(200, Api.Post("/User.svc/Verify_PAYMENT", verify, user.RegId).Status);
        Assert.Equal(1, Status(user));

        JsonElement details = Api.Get("/User.svc/User_Subscription", user.RegId).Json;
        Assert.Equal("Monthly", details.GetProperty("PACKAGE_TITLE").GetString());
        long end = details.GetProperty("PACKAGE_ENDDATE").GetInt64();
        // The end date must fall between 29 days (2505600 s) and 30 days plus a minute (2592060 s)
        // from now, which leaves room for the test's own runtime.
        Assert.InRange(end - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 29 * 86400, 30 * 86400 + 60);

        JsonElement history = Api.Post("/User.svc/User_SubscriptionPayments", new { PAGEINDEX = 0 }, user.RegId).Json;
        // Index 0 is taken as this order's payment; it must share the transaction id and the
        // subscription end date.
        JsonElement payment = history.GetProperty("SUBSCRIPTION_PAYMENTS")[0];
        Assert.Equal(txnid, payment.GetProperty("TRANSACTIONID").GetString());
        Assert.Equal("SUCCESS", payment.GetProperty("PAYSTATUS").GetString());
        Assert.Equal(end, payment.GetProperty("PAYENDDATE").GetInt64());
    }

    [Fact]
    public void OrdersForUnknownPackagesOrOtherPayMethodsAreRefused()
    {
        Account user = new Account();
        Assert.Equal(209, Api.Post("/User.svc/Create_PAYMENT", Order(999999), user.RegId).Status);
        Assert.Equal(211, Api.Post("/User.svc/Create_PAYMENT", Order(9101, payMethod: 2), user.RegId).Status);
    }

    [Fact]
    public void PaymentHistoryRefusesANegativePage()
    {
        Account user = new Account();
        Assert.Equal(209, Api.Post("/User.svc/User_SubscriptionPayments", new { PAGEINDEX = -1 }, user.RegId).Status);
    }
}
