/*
 * Exposes a per-call WCF web service for user accounts: sign-up, login, password reset and change,
 * mobile verification, profile, subscription packages, payment history, and creating and verifying
 * subscription payments. Most operations first check the caller from request headers through
 * Common. Each then fills the shared parameters table and calls a stored procedure or
 * parameterised SQL text through objDb. Where the result carries an RSTATUS string, it is mapped
 * to an HTTP status on ctx, and the response object is returned as far as it was filled. Login and
 * sign-up store a token on the registration row with a seven-day expiry, which Change_Password and
 * Verify_Mobile later check through TokenValidator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using EvdaDex.Classes;
using EvdaDex.Classes.inputclasses;
using EvdaDex.Classes.childclasses;
using System.Net;
using System.Security.Cryptography;
using System.Configuration;
using log4net;
using log4net.Config;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using System.ServiceModel.Activation;
using Newtonsoft.Json.Linq;
using System.Web;
using paytm;
using DevTrends.WCFDataAnnotations;


namespace EvdaDex
{
    /// <summary>
    /// PerCall makes WCF build a new User for every request, so the field initializers below run
    /// once per call: ctx belongs to the current request and parameters starts empty.
    /// ValidateDataAnnotationsBehavior applies the DevTrends data-annotation validation to
    /// operation arguments. AspNetCompatibility is only Allowed, so the service runs both with and
    /// without the ASP.NET pipeline.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ValidateDataAnnotationsBehavior]
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.PerCall)]
    public class User : IUser
    {
        /// <summary>
        /// Captured when the instance is constructed, which under PerCall happens inside the
        /// request, so setting ctx.OutgoingResponse.StatusCode sets the status of this call's
        /// response. Together with the fields of the returned object, this status is how every
        /// method reports its outcome to the client.
        /// </summary>
        WebOperationContext ctx = WebOperationContext.Current;

        /// <summary>
        /// Every catch block in this class writes to the log named ErrorLog as method name, message
        /// and stack trace; the 401 paths of User_SubscriptionPayments and Verify_PAYMENT also log
        /// here.
        /// </summary>
        ILog logger = LogManager.GetLogger("ErrorLog");

        /// <summary>
        /// Database helper used for every stored-procedure call, SQL text query, password hash, id
        /// transform and subscription-status mapping in this class.
        /// </summary>
        DBFunctions objDb = new DBFunctions();

        Hashtable parameters = new Hashtable();

        /// <summary>
        /// Mail helper; Forgot_Pwd is the only method here that uses it.
        /// </summary>
        mailsCL objMails = new mailsCL();


        PushCL pushCL = new PushCL();
        SmsCL objSMS = new SmsCL();


        InAppCL objInApp = new InAppCL();

        /// <summary>
        /// Builds the transaction id and hash for Create_PAYMENT; both are stored with the new
        /// order.
        /// </summary>
        payu_createorder objPAYU = new payu_createorder();
        Paytm_Order objPAYTM = new Paytm_Order();

        /// <summary>
        /// Looks up the account by EMAIL with mode FORGOT_PWD and passes the returned
        /// REGISTRATIONID to objMails.send_mail_1. Only the User-Agent check guards this call,
        /// since no REG_HEADER id is required. A mismatched agent gives 401, RSTATUS 'invalid'
        /// gives 211, no row gives 209 and an exception gives 500. Otherwise only SERVER_DATETIME
        /// is set and the status is left unchanged.
        /// </summary>
        public ForgotPwdCL Forgot_Pwd(ForgotPwdIN FORGOTPWD)
        {
            // Loads the log4net settings from the application configuration so logger can write.
            // Every operation repeats this at entry rather than relying on an earlier call.
            XmlConfigurator.Configure();

            ForgotPwdCL objOp = new ForgotPwdCL();

            // Compares Common.USER_AGENT() with the User-Agent app setting by exact,
            // case-sensitive string equality; any difference ends the call with 401 and an empty
            // result before the database is touched.
            if (Common.USER_AGENT() != System.Configuration.ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objOp;
            }

            try
            {
                parameters.Clear();
                parameters.Add("@EMAIL", FORGOTPWD.EMAIL);
                parameters.Add("@MODE", "FORGOT_PWD");

                DataSet dsReg = objDb.senddataset_SP("UDSP_SRC_REGISTRATION", parameters);

                if (dsReg.Tables[0].Rows.Count > 0)
                {
                    // ToLower makes the RSTATUS match case-insensitive, so 'Invalid' and 'INVALID'
                    // both return 211 without sending mail.
                    if (dsReg.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "invalid")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)211;
                        return objOp;
                    }

                    objOp.SERVER_DATETIME = Common.GetUTCdatetime_epoch();

                    // The id goes through ToString before Convert.ToInt32, so a DBNull column
                    // becomes an empty string, throws FormatException, and the catch turns that
                    // into 500 before any mail is sent.
                    int REGID = Convert.ToInt32(dsReg.Tables[0].Rows[0]["REGISTRATIONID"].ToString());
                    objMails.send_mail_1(REGID);
                }
                else
                {
                    // No row: status 209 is set, no mail is sent and SERVER_DATETIME stays unset.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/Forgot_Pwd: " + ex.Message + "::" + ex.StackTrace);
                return objOp;
            }

            return objOp;

        }

        /// <summary>
        /// Requires both a non-zero REG_HEADER id and the configured User-Agent. Reads three result
        /// tables from mode USER_PROFILE: table 0 gives name, email and mobile; table 1 gives the
        /// raw subscription status mapped by objDb.SubscriptionStatus_Cases; table 2 gives package
        /// title and end date. Each table is read only when it has rows, so missing data leaves the
        /// defaults.
        /// </summary>
        public User_ProfileCL User_Profile()
        {
            XmlConfigurator.Configure();

            User_ProfileCL objOp = new User_ProfileCL();

            // A zero id is treated as unauthenticated and is the only id rejected here. This check
            // runs before the User-Agent one, and both failures return the same 401.
            int REGID = Classes.Common.REG_HEADER();

            if (REGID == 0)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objOp;
            }
            if (Common.USER_AGENT() != System.Configuration.ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objOp;
            }

            try
            {
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@MODE", "USER_PROFILE");

                DataSet dsUserDetails = objDb.senddataset_SP("UDSP_SRC_REGISTRATION", parameters);

                if (dsUserDetails.Tables[0].Rows.Count > 0)
                {
                    // HtmlDecode turns stored entities back into characters, e.g. 'A &amp; B'
                    // becomes 'A & B'; text without entities passes through unchanged.
                    objOp.NAME = HttpUtility.HtmlDecode(dsUserDetails.Tables[0].Rows[0]["NAME"].ToString());
                    objOp.EMAIL = HttpUtility.HtmlDecode(dsUserDetails.Tables[0].Rows[0]["EMAIL"].ToString());
                    objOp.MOBILE = HttpUtility.HtmlDecode(dsUserDetails.Tables[0].Rows[0]["MOBILE"].ToString());
                }
                else
                {
                    // Only the status is set here and execution continues, so tables 1 and 2 are
                    // still read and their fields may be filled in a response marked 209.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                }

                // Indexing Tables[1] and Tables[2] assumes the procedure returns at least three
                // tables; fewer raise IndexOutOfRangeException, which the catch reports as 500.
                if (dsUserDetails.Tables[1].Rows.Count > 0)
                {
                    objOp.SUBSCRIPTION_STATUS = objDb.SubscriptionStatus_Cases(dsUserDetails.Tables[1].Rows[0]["SUBSCRIPTION_STATUS"].ToString());
                }

                if (dsUserDetails.Tables[2].Rows.Count > 0)
                {
                    objOp.PACKAGE_TITLE = HttpUtility.HtmlDecode(dsUserDetails.Tables[2].Rows[0]["PTITLE"].ToString());

                    // A DBNull end date becomes 0; otherwise the DateTime is converted to an epoch
                    // value by Common.GetUTCdatetime_custom_epoch.
                    objOp.PAYENDDATE = dsUserDetails.Tables[2].Rows[0]["PAYENDDATE"] is DBNull ? 0 : Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(dsUserDetails.Tables[2].Rows[0]["PAYENDDATE"]));
                }

                objOp.SERVER_DATETIME = Common.GetUTCdatetime_epoch();

            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/User_Profile: " + ex.Message + "::" + ex.StackTrace);
                return objOp;
            }

            return objOp;

        }

        public User_SubscriptionPaymentsCL User_SubscriptionPayments(User_SubscriptionPaymentsIN USER_SUBSCRIPTIONPAYMENTS)
        {
            XmlConfigurator.Configure();

            User_SubscriptionPaymentsCL objOp = new User_SubscriptionPaymentsCL();
            List<User_SubscriptionPaymentsListCL> opPayments = new List<User_SubscriptionPaymentsListCL>();

            int REGID = Classes.Common.REG_HEADER();

            if (REGID == 0)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                logger.Error("User.svc/User_SubscriptionPayments_objREGISTRATIONID_401:");
                return objOp;
            }
            if (Common.USER_AGENT() != System.Configuration.ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objOp;
            }

            try
            {
                // Negative page indexes are rejected with 209 before any query; 0 and above are
                // passed on.
                if (USER_SUBSCRIPTIONPAYMENTS.PAGEINDEX < 0)
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return objOp;
                }

                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@PAGEINDEX", USER_SUBSCRIPTIONPAYMENTS.PAGEINDEX);
                parameters.Add("@MODE", "PAYMENT_HISTORY");

                DataSet dsUserDetails = objDb.senddataset_SP("UDSP_PAYMENTS", parameters);

                // RSTATUS is only consulted when table 0 has rows, so an empty table 0 gives 209
                // whatever table 1 holds. An RSTATUS other than 'na' or 'success' falls through
                // and returns the empty result with no status set.
                if (dsUserDetails.Tables[0].Rows.Count > 0)
                {
                    if (dsUserDetails.Tables[1].Rows[0]["RSTATUS"].ToString().ToLower() == "na")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                        return objOp;
                    }
                    else if (dsUserDetails.Tables[1].Rows[0]["RSTATUS"].ToString().ToLower() == "success")
                    {
                        // Each row becomes one payment entry and DBNull dates become 0. PAYMENTID
                        // and PAYAMOUNT go through ToString and then Convert, so a null in either
                        // becomes an empty string, throws FormatException and yields 500.
                        for (int i = 0; i < dsUserDetails.Tables[0].Rows.Count; i++)
                        {
                            opPayments.Add(new User_SubscriptionPaymentsListCL
                            {
                                PAYMENTID = Convert.ToInt32(dsUserDetails.Tables[0].Rows[i]["PAYMENTID"].ToString()),
                                PAYAMOUNT = Convert.ToDouble(dsUserDetails.Tables[0].Rows[i]["PAYAMOUNT"].ToString()),
                                PAYDATE = dsUserDetails.Tables[0].Rows[i]["PAYDATE"] is DBNull ? 0 : Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(dsUserDetails.Tables[0].Rows[i]["PAYDATE"])),
                                PAYENDDATE = dsUserDetails.Tables[0].Rows[i]["PAYENDDATE"] is DBNull ? 0 : Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(dsUserDetails.Tables[0].Rows[i]["PAYENDDATE"])),
                                TRANSACTIONID = dsUserDetails.Tables[0].Rows[i]["TRANSACTIONID"].ToString(),
                                PAYSTATUS = dsUserDetails.Tables[0].Rows[i]["PAYSTATUS"].ToString(),
                                PACKAGE_TITLE = dsUserDetails.Tables[0].Rows[i]["PACKAGE_TITLE"].ToString()
                            });
                        }

                        objOp.SUBSCRIPTION_PAYMENTS = opPayments;
                        // Example: a request with PAGEINDEX 2 returns NEXT_PAGEINDEX 3, which the
                        // client sends back to fetch the following page.
                        objOp.NEXT_PAGEINDEX = USER_SUBSCRIPTIONPAYMENTS.PAGEINDEX + 1;
                        objOp.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                    }
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return objOp;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/User_SubscriptionPayments: " + ex.Message + "::" + ex.StackTrace);
                return objOp;
            }

            return objOp;

        }

        /// <summary>
        /// Confirms a payment created by Create_PAYMENT. Only PAY_METHOD 1 with PAY_TYPE 1 is
        /// handled; any other pair returns the empty result with no status change. The stored order
        /// is found by PAYMENTID, and the provider status is fetched by objDb.PayU_CheckPayment for
        /// the client's TRANSACTIONID. Only a matching merchantTransactionId with status 'success'
        /// is recorded through mode VERIFY_ORDER_SUBSCRIBE_PAYU.
        /// </summary>
        public VerifyOrderCL Verify_PAYMENT(Verify_OrderIN VERIFY_ORDER)
        {
            XmlConfigurator.Configure();

            VerifyOrderCL objOp = new VerifyOrderCL();

            int REGID = Classes.Common.REG_HEADER();

            if (REGID == 0)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                logger.Error("User.svc/Verify_PAYMENT_objREGISTRATIONID_401:");
                return objOp;
            }


            if (VERIFY_ORDER.PAY_METHOD == 1 && VERIFY_ORDER.PAY_TYPE == 1)
            {
                try
                {
                    parameters.Clear();
                    parameters.Add("@PAYMENTID", VERIFY_ORDER.PAYMENTID);
                    // PAYMENTID is bound as a parameter. The SQL Server NOLOCK hint reads without
                    // taking shared locks. Zero rows means the PAYMENTID is unknown, and the call
                    // ends with 209 before the provider is contacted.
                    DataSet dsPayment = objDb.senddataset_Parameter("SELECT PAY_TOKEN, TRANSACTIONID, PAYAMOUNT FROM STBL_PAYMENTS WITH(NOLOCK) WHERE PAYMENTID=@PAYMENTID", parameters);

                    if (dsPayment.Tables[0].Rows.Count == 0)
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                        return objOp;
                    }


                    // objPayStatus is dynamic, so SelectToken binds at run time; each path with
                    // result[0] reads from the first entry of the returned result array.
                    dynamic objPayStatus = objDb.PayU_CheckPayment(VERIFY_ORDER.TRANSACTIONID);

                    // Assigning the selected token to String converts it at run time, and a
                    // missing token gives null. A null status makes ToLower below throw, which the
                    // catch reports as 500.
                    String txnid = objPayStatus.SelectToken("result[0].merchantTransactionId");
                    String status = objPayStatus.SelectToken("result[0].postBackParam.status");

                    // Both conditions must hold: the provider's transaction id must equal the one
                    // the client sent, and the status is matched case-insensitively, so 'Success'
                    // passes while 'pending' gets 211.
                    if (txnid == VERIFY_ORDER.TRANSACTIONID && status.ToLower() == "success")
                    {
                        // The amount sent to the procedure comes from the stored payment row, not
                        // from the request, so the recorded amount is the one fixed when the order
                        // was created.
                        String paymentAmount = dsPayment.Tables[0].Rows[0]["PAYAMOUNT"].ToString();

                        parameters.Clear();
                        parameters.Add("@REGISTRATIONID", REGID);
                        parameters.Add("@PAYMENTID", VERIFY_ORDER.PAYMENTID);
                        parameters.Add("@IM_PAYMENTID", VERIFY_ORDER.TRANSACTIONID);
                        parameters.Add("@PAYAMOUNT", Convert.ToDouble(paymentAmount));
                        parameters.Add("@HASH", VERIFY_ORDER.HASH);
                        parameters.Add("@MODE", "VERIFY_ORDER_SUBSCRIBE_PAYU");

                        DataSet dsResult = objDb.senddataset_SP("UDSP_PAYMENTS", parameters);

                        if (dsResult.Tables[0].Rows.Count > 0)
                        {
                            // RSTATUS 'error occured' maps to 599 and 'invalid transaction' to
                            // 211. Any other value counts as success and sets PAY_TYPE 1 and
                            // SERVER_DATETIME.
                            if (dsResult.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "error occured")
                            {
                                ctx.OutgoingResponse.StatusCode = (HttpStatusCode)599;
                                return objOp;
                            }
                            else if (dsResult.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "invalid transaction")
                            {
                                ctx.OutgoingResponse.StatusCode = (HttpStatusCode)211;
                                return objOp;
                            }

                            objOp.PAY_TYPE = 1;

                            objOp.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                        }
                        else
                        {
                            ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                            return objOp;
                        }
                    }
                    else
                    {
                        // A mismatched id or a non-success status ends with 211, and nothing is
                        // written to UDSP_PAYMENTS.
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)211;
                        return objOp;
                    }
                }
                catch (Exception ex)
                {
                    ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                    logger.Error("User.svc/Verify_PAYMENT-Subscribe-PayU: " + ex.Message + "::" + ex.StackTrace);
                    return objOp;
                }
            }

            return objOp;

        }

        /// <summary>
        /// Creates a subscription order. The method checks the caller, confirms a STATUS=1
        /// registration with an email, and accepts only PAY_METHOD 1 with PAY_TYPE 1. It builds a
        /// transaction id and hash with objPAYU from the database name and email, then stores the
        /// order through UDSP_PAYMENTS mode CREATE_ORDER_SUBSCRIBE. The response carries the stored
        /// PAYMENTID, TRANSACTIONID and PAY_TOKEN plus the configured success and failure URLs;
        /// Verify_PAYMENT later expects that PAYMENTID and TRANSACTIONID.
        /// </summary>
        public CreateOrderCL Create_PAYMENT(Create_OrderIN CREATE_ORDER)
        {
            XmlConfigurator.Configure();

            CreateOrderCL objOp = new CreateOrderCL();

            int REGID = Classes.Common.REG_HEADER();

            if (REGID == 0)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objOp;
            }

            parameters.Clear();
            parameters.Add("@REGISTRATIONID", REGID);
            // The result is trimmed and compared to empty, so an empty or whitespace-only email
            // value gives 214.
            String REGEMAIL = objDb.SendValue_Parameter("SELECT EMAIL FROM STBL_REGISTRATION WITH(NOLOCK) WHERE REGISTRATIONID=@REGISTRATIONID AND STATUS=1", parameters).Trim();
            if (REGEMAIL == "")
            {
                ctx.OutgoingResponse.StatusCode = (HttpStatusCode)214;
                return objOp;
            }

            // Each unsupported value gets 211 on its own check; once both checks pass, the
            // condition below always holds, so its block always runs.
            if (CREATE_ORDER.PAY_METHOD != 1)
            {
                ctx.OutgoingResponse.StatusCode = (HttpStatusCode)211;
                return objOp;
            }

            if (CREATE_ORDER.PAY_TYPE != 1)
            {
                ctx.OutgoingResponse.StatusCode = (HttpStatusCode)211;
                return objOp;
            }

            if (CREATE_ORDER.PAY_METHOD == 1 && CREATE_ORDER.PAY_TYPE == 1)
            {
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                // Name and email come from the database rather than the request, and both feed
                // get_Hash below; no row gives 209.
                DataSet dsUserDetails = objDb.senddataset_Parameter("SELECT NAME, EMAIL, MOBILE FROM STBL_REGISTRATION WITH(NOLOCK) WHERE REGISTRATIONID=@REGISTRATIONID", parameters);

                if (dsUserDetails.Tables[0].Rows.Count == 0)
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return objOp;
                }

                try
                {
                    // The prefix forms the product text used in the hash and returned as
                    // PROD_INFO, e.g. a PROD_INFO of 'Gold' gives 'Subscription-Gold'.
                    String PRODUCT_INFO = "Subscription-" + CREATE_ORDER.PROD_INFO;

                    // transid is given REGID. Its result is stored as both @TRANSACTIONID and
                    // @PAYMENTREQID, and the hash is stored as @PAY_TOKEN.
                    String transactionid = objPAYU.transid(REGID);
                    String hash = objPAYU.get_Hash(transactionid, CREATE_ORDER.PAYAMOUNT, PRODUCT_INFO, dsUserDetails.Tables[0].Rows[0]["NAME"].ToString(), dsUserDetails.Tables[0].Rows[0]["EMAIL"].ToString(), "1");

                    parameters.Clear();
                    // PAYMENTID is sent as 0, and the id assigned to the order is read back from
                    // the PAYMENTID column of table 0.
                    parameters.Add("@PAYMENTID", 0);
                    parameters.Add("@REGISTRATIONID", REGID);
                    parameters.Add("@PAYAMOUNT", CREATE_ORDER.PAYAMOUNT);
                    parameters.Add("@TRANSACTIONID", transactionid);
                    parameters.Add("@PAY_TOKEN", hash);
                    parameters.Add("@DEVICE_PLATFORM", CREATE_ORDER.DEVICE_PLATFORM);
                    parameters.Add("@PACKAGEID", CREATE_ORDER.PACKAGEID);
                    parameters.Add("@COUPON", "");
                    parameters.Add("@PAYMENTREQID", transactionid);
                    parameters.Add("@PAY_METHOD", 1);
                    parameters.Add("@MODE", "CREATE_ORDER_SUBSCRIBE");

                    DataSet dsResult = objDb.senddataset_SP("UDSP_PAYMENTS", parameters);

                    // Order fields are read from table 0 and the status from table 1: 'na' gives
                    // 209, 'invalid transaction' gives 211, and anything else fills the response.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        if (dsResult.Tables[1].Rows[0]["RSTATUS"].ToString().ToLower() == "na")
                        {
                            ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                            return objOp;
                        }
                        else if (dsResult.Tables[1].Rows[0]["RSTATUS"].ToString().ToLower() == "invalid transaction")
                        {
                            ctx.OutgoingResponse.StatusCode = (HttpStatusCode)211;
                            return objOp;
                        }

                        objOp.PAYMENTID = Convert.ToInt32(dsResult.Tables[0].Rows[0]["PAYMENTID"].ToString());
                        objOp.TRANSACTIONID = dsResult.Tables[0].Rows[0]["TRANSACTIONID"].ToString();
                        objOp.PAY_TOKEN = dsResult.Tables[0].Rows[0]["PAY_TOKEN"].ToString();
                        // A missing PAYU_Success_URL or PAYU_Fail_URL key makes ToString throw on
                        // null, which the catch reports as 500.
                        objOp.SUCCESS_URL = System.Configuration.ConfigurationManager.AppSettings["PAYU_Success_URL"].ToString();
                        objOp.FAIL_URL = System.Configuration.ConfigurationManager.AppSettings["PAYU_Fail_URL"].ToString();
                        objOp.PROD_INFO = PRODUCT_INFO;
                        objOp.PAY_TYPE = 1;

                        objOp.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                    }
                    else
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                        return objOp;
                    }
                }
                catch (Exception ex)
                {
                    ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                    logger.Error("User.svc/Create_PAYMENT-Subscription-PayU: " + ex.Message + "::" + ex.StackTrace);
                    return objOp;
                }
            }


            return objOp;

        }

        /// <summary>
        /// Returns only the mapped subscription status from UDSP_SRC_PACKAGES mode
        /// SUBSCRIPTION_STATUS. No REGID or User-Agent check runs here, so a REGID of 0 is passed
        /// to the procedure as is. No row gives 209.
        /// </summary>
        public User_SubscriptionStatusCL User_Subscription_Status()
        {
            XmlConfigurator.Configure();

            User_SubscriptionStatusCL objOp = new User_SubscriptionStatusCL();

            int REGID = Classes.Common.REG_HEADER();

            try
            {
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@MODE", "SUBSCRIPTION_STATUS");

                DataSet dsUserDetails = objDb.senddataset_SP("UDSP_SRC_PACKAGES", parameters);

                if (dsUserDetails.Tables[0].Rows.Count > 0)
                {
                    objOp.SUBSCRIPTION_STATUS = objDb.SubscriptionStatus_Cases(dsUserDetails.Tables[0].Rows[0]["SUBSCRIPTION_STATUS"].ToString());
                    objOp.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return objOp;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/User_Subscription_Status: " + ex.Message + "::" + ex.StackTrace);
                return objOp;
            }

            return objOp;

        }

        /// <summary>
        /// Builds the subscription view. Tables 0 and 1 give the caller's status and current
        /// package; table 2 gives the package catalogue, and table 3 gives each package's feature
        /// rows. As in User_Subscription_Status, REGID is not checked, so 0 reaches the procedure.
        /// </summary>
        public User_SubscriptionCL User_Subscription()
        {
            XmlConfigurator.Configure();

            User_SubscriptionCL objOp = new User_SubscriptionCL();
            List<SubscriptionPackagesCL> opPackage = new List<SubscriptionPackagesCL>();

            int REGID = Classes.Common.REG_HEADER();

            try
            {
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@MODE", "SUBSCRIPTION_DETAILS");

                DataSet dsUserDetails = objDb.senddataset_SP("UDSP_SRC_PACKAGES", parameters);

                if (dsUserDetails.Tables[0].Rows.Count > 0)
                {
                    objOp.SUBSCRIPTION_STATUS = objDb.SubscriptionStatus_Cases(dsUserDetails.Tables[0].Rows[0]["SUBSCRIPTION_STATUS"].ToString());

                    // The current-package fields are filled only when table 1 has a row, and a
                    // DBNull end date becomes 0.
                    if (dsUserDetails.Tables[1].Rows.Count > 0)
                    {
                        objOp.PACKAGE_AMOUNT = Convert.ToDouble(dsUserDetails.Tables[1].Rows[0]["PACKAGE_AMOUNT"].ToString());
                        objOp.PACKAGE_TITLE = HttpUtility.HtmlDecode(dsUserDetails.Tables[1].Rows[0]["PACKAGE_TITLE"].ToString());
                        objOp.PACKAGE_DAYS = dsUserDetails.Tables[1].Rows[0]["PACKAGE_DAYS"].ToString();
                        objOp.PACKAGE_DESC = HttpUtility.HtmlDecode(dsUserDetails.Tables[1].Rows[0]["PACKAGE_DESC"].ToString());

                        objOp.PACKAGE_ENDDATE = dsUserDetails.Tables[1].Rows[0]["PACKAGE_ENDDATE"] is DBNull ? 0 : Common.GetUTCdatetime_custom_epoch(Convert.ToDateTime(dsUserDetails.Tables[1].Rows[0]["PACKAGE_ENDDATE"]));
                    }

                    // Grouping uses a nested loop: for each package in table 2, every row of table
                    // 3 is scanned and kept when the PACKAGEID values match as integers. For
                    // example, packages 5 and 7 with table 3 rows for 5, 7, 5 give package 5 two
                    // detail items and package 7 one, in table 3 order. A package with no matching
                    // rows gets an empty list.
                    for (int i = 0; i < dsUserDetails.Tables[2].Rows.Count; i++)
                    {
                        List<Package_DetailsCL> pkgWise = new List<Package_DetailsCL>();
                        for (int j = 0; j < dsUserDetails.Tables[3].Rows.Count; j++)
                        {
                            // Both ids are converted on every comparison, so a non-numeric or null
                            // PACKAGEID throws and the whole call returns 500.
                            if (Convert.ToInt32(dsUserDetails.Tables[3].Rows[j]["PACKAGEID"].ToString()) == Convert.ToInt32(dsUserDetails.Tables[2].Rows[i]["PACKAGEID"].ToString()))
                            {
                                // Convert.ToBoolean on the ALLOWED text accepts 'True' or 'False'
                                // in any case but throws on '1' or '0'.
                                pkgWise.Add(new Package_DetailsCL
                                {
                                    ITEMS = HttpUtility.HtmlDecode(dsUserDetails.Tables[3].Rows[j]["ITEMS"].ToString()),
                                    ALLOWED = Convert.ToBoolean(dsUserDetails.Tables[3].Rows[j]["ALLOWED"].ToString())
                                });
                            }
                        }

                        // PACKAGE_IMAGE stays empty when the column is empty. Otherwise the
                        // package_image app setting is prefixed and '?alt=media' appended, e.g.
                        // 'gold.png' becomes the setting followed by 'gold.png?alt=media'.
                        opPackage.Add(new SubscriptionPackagesCL
                        {
                            PACKAGEID = Convert.ToInt32(dsUserDetails.Tables[2].Rows[i]["PACKAGEID"].ToString()),
                            PTITLE = HttpUtility.HtmlDecode(dsUserDetails.Tables[2].Rows[i]["PTITLE"].ToString()),
                            AMOUNT = Convert.ToDouble(dsUserDetails.Tables[2].Rows[i]["AMOUNT"].ToString()),
                            ORIGINAL_AMOUNT = Convert.ToDouble(dsUserDetails.Tables[2].Rows[i]["ORIGINAL_AMOUNT"].ToString()),
                            DESCRIPTION = HttpUtility.HtmlDecode(dsUserDetails.Tables[2].Rows[i]["DESCRIPTION"].ToString()),
                            DURATION = dsUserDetails.Tables[2].Rows[i]["DURATION"].ToString(),
                            PACKAGE_IMAGE = dsUserDetails.Tables[2].Rows[i]["PACKAGE_IMAGE"].ToString() == "" ? "" : ConfigurationManager.AppSettings["package_image"].ToString() + dsUserDetails.Tables[2].Rows[i]["PACKAGE_IMAGE"].ToString() + "?alt=media",
                            COLOR_CODE = dsUserDetails.Tables[2].Rows[i]["COLOR_CODE"].ToString(),
                            PACKAGE_DETAILS = pkgWise
                        });
                    }

                    objOp.SUBSCRIPTION_PACKAGES = opPackage;

                    objOp.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return objOp;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/User_Subscription: " + ex.Message + "::" + ex.StackTrace);
                return objOp;
            }

            return objOp;

        }

        /// <summary>
        /// Replaces the caller's password. Besides a non-zero REG_HEADER id, the token from
        /// Common.REG_TOKEN must pass TokenValidator.IsValid for that same id. The new password is
        /// hashed with objDb.CreatePasswordHash first, so only the hash is sent to mode
        /// CHANGE_PASSWORD.
        /// </summary>
        public Change_PasswordCL Change_Password(Change_PasswordIN CHANGE_PASSWORD)
        {
            XmlConfigurator.Configure();

            Change_PasswordCL objData = new Change_PasswordCL();

            int REGID = Common.REG_HEADER();

            if (REGID == 0)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objData;
            }

            string regToken = Common.REG_TOKEN();
            Common.ITokenValidator tokenValidator = new TokenValidator();
            if (!tokenValidator.IsValid(regToken, REGID))
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objData;
            }

            try
            {
                String newpwd = objDb.CreatePasswordHash(CHANGE_PASSWORD.PASSWORD);

                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@PASSWORD", newpwd);
                parameters.Add("@MODE", "CHANGE_PASSWORD");

                DataSet dsPwdMode = objDb.senddataset_SP("UDSP_SRC_REGISTRATION", parameters);

                // RSTATUS 'invalid' gives 209 and 'please provide all details' gives 214; any
                // other value is treated as success and sets SERVER_DATETIME.
                if (dsPwdMode.Tables[0].Rows.Count > 0)
                {
                    if (dsPwdMode.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "invalid")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                        return objData;
                    }
                    else if (dsPwdMode.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "please provide all details")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)214;
                        return objData;
                    }

                    objData.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                }

            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/Change_Password: " + ex.Message + "::" + ex.StackTrace);
                return objData;
            }

            return objData;

        }

        /// <summary>
        /// Verifies the caller's mobile number in two calls, behind the same id and token checks as
        /// Change_Password. A call without MOBILE_OTP gets the procedure's verification code back;
        /// a call with it submits the code. RSTATUS 'invalid', 'quota over' and 'mobile already
        /// exist' map to 209, 212 and 215.
        /// </summary>
        public Verify_MobileCL Verify_Mobile(Verify_MobileIN VERIFY_MOBILE)
        {
            XmlConfigurator.Configure();

            Verify_MobileCL objData = new Verify_MobileCL();

            int REGID = Common.REG_HEADER();

            if (REGID == 0)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objData;
            }

            string regToken = Common.REG_TOKEN();
            Common.ITokenValidator tokenValidator = new TokenValidator();
            if (!tokenValidator.IsValid(regToken, REGID))
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objData;
            }

            try
            {
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGID);
                parameters.Add("@MOBILE", VERIFY_MOBILE.MOBILE);
                // @MOBILE_VERI_CODE is added only when the client sent an OTP; a null or empty
                // MOBILE_OTP leaves the key out of the table entirely.
                if (!String.IsNullOrEmpty(VERIFY_MOBILE.MOBILE_OTP)) { parameters.Add("@MOBILE_VERI_CODE", VERIFY_MOBILE.MOBILE_OTP); }
                parameters.Add("@MODE", "VERIFY_MOBILE");

                DataSet dsVerify = objDb.senddataset_SP("UDSP_SRC_REGISTRATION", parameters);

                if (dsVerify.Tables[0].Rows.Count > 0)
                {
                    if (dsVerify.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "invalid")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                        return objData;
                    }
                    else if (dsVerify.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "quota over")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)212;
                        return objData;
                    }
                    else if (dsVerify.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "mobile already exist")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)215;
                        return objData;
                    }
                    else if (dsVerify.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "success")
                    {
                        // Example: a first call without an OTP returns the code from the
                        // MOBILE_VERI_CODE column, and a second call with the OTP returns
                        // MOBILE_OTP '0'. Any RSTATUS not listed above leaves the result empty
                        // with no status set.
                        if (!String.IsNullOrEmpty(VERIFY_MOBILE.MOBILE_OTP)) { objData.MOBILE_OTP = "0"; } else { objData.MOBILE_OTP = dsVerify.Tables[0].Rows[0]["MOBILE_VERI_CODE"].ToString(); }
                        objData.SERVER_DATETIME = Common.GetUTCdatetime_epoch();

                    }
                }
                else
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/Verify_Mobile: " + ex.Message + "::" + ex.StackTrace);
                return objData;
            }

            return objData;

        }

        /// <summary>
        /// Registers a new account with mode CREATE, then builds a login token for it and stores
        /// the token. The password is hashed before sending. RSTATUS 'please provide all details',
        /// 'already exist' and 'duplicate access' map to 214, 215 and 420. Any other value with a
        /// row proceeds to token creation.
        /// </summary>
        public SignUpCL SignUp(User_SignUpIN USER_SIGNUP)
        {
            XmlConfigurator.Configure();

            SignUpCL objData = new SignUpCL();

            if (Common.USER_AGENT() != System.Configuration.ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objData;
            }

            try
            {
                String pwd = objDb.CreatePasswordHash(USER_SIGNUP.PASSWORD);
                // Always sent as true. The MOBILE_VERIFY in the response is read back from the
                // procedure's row, not from this variable.
                Boolean mobile_verify = true;

                parameters.Clear();
                parameters.Add("@REGISTRATIONID", 0);
                parameters.Add("@NAME", USER_SIGNUP.NAME);
                parameters.Add("@EMAIL", USER_SIGNUP.EMAIL);
                parameters.Add("@PASSWORD", pwd);
                parameters.Add("@MOBILE", USER_SIGNUP.MOBILE);
                parameters.Add("@UDID", USER_SIGNUP.UDID);
                parameters.Add("@DEVICE_TOKEN", USER_SIGNUP.DEVICE_TOKEN);
                parameters.Add("@DEVICE_PLATFORM", USER_SIGNUP.DEVICE_PLATFORM);
                parameters.Add("@DEVICE_INFO", USER_SIGNUP.DEVICE_INFO);
                parameters.Add("@IMEI", USER_SIGNUP.IMEI);
                parameters.Add("@MOBILE_VERIFY", mobile_verify);
                parameters.Add("@MODE", "CREATE");

                DataSet dsResult = objDb.senddataset_SP("UDSP_SRC_REGISTRATION", parameters);

                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    if (dsResult.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "please provide all details")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)214;
                        return objData;
                    }
                    else if (dsResult.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "already exist")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)215;
                        return objData;
                    }
                    else if (dsResult.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "duplicate access")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)420;
                        return objData;
                    }

                }
                else if (dsResult.Tables[0].Rows.Count == 0)
                {
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                    return objData;
                }

                // The token is built for the new REGISTRATIONID and written to USER_TOKEN before
                // the response is filled; if the UPDATE throws, the catch returns 500 and the
                // token is never sent. Expiry is DateTime.Now plus 7 days in server local time,
                // e.g. a token issued at noon on a Monday expires at noon the next Monday.
                TokenBuilder tb = new TokenBuilder();
                String tok = tb.Build_New(Convert.ToInt32(dsResult.Tables[0].Rows[0]["REGISTRATIONID"].ToString()));

                parameters.Clear();
                parameters.Add("@REGISTRATIONID", Convert.ToInt32(dsResult.Tables[0].Rows[0]["REGISTRATIONID"].ToString()));
                parameters.Add("@TOKEN", tok);
                parameters.Add("@TOKEN_EXP", DateTime.Now.AddDays(7));
                objDb.ExecuteQry_Parameter("UPDATE STBL_REGISTRATION SET USER_TOKEN=@TOKEN, USER_TOKEN_EXP=@TOKEN_EXP WHERE REGISTRATIONID=@REGISTRATIONID", parameters);



                // The client receives the value from objDb.ENC_REGID rather than the raw id, along
                // with the token.
                objData.REGISTRATIONID = objDb.ENC_REGID(Convert.ToInt32(dsResult.Tables[0].Rows[0]["REGISTRATIONID"].ToString()));
                objData.NAME = dsResult.Tables[0].Rows[0]["NAME"].ToString();
                objData.EMAIL = dsResult.Tables[0].Rows[0]["EMAIL"].ToString();
                objData.MOBILE = dsResult.Tables[0].Rows[0]["MOBILE"].ToString();

                objData.MOBILE_VERIFY = Convert.ToBoolean(dsResult.Tables[0].Rows[0]["MOBILE_VERIFY"]);
                objData.MOBILE_OTP = dsResult.Tables[0].Rows[0]["MOBILE_VERI_CODE"].ToString();

                objData.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                objData.USER_TOKEN = tok;


            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/SignUp: " + ex.Message + "::" + ex.StackTrace);
                return objData;
            }

            return objData;

        }

        /// <summary>
        /// Logs a user in by email or mobile plus password, guarded only by the User-Agent check.
        /// On success, the method issues a fresh token like SignUp does and returns the account
        /// fields and mapped subscription status. For an unverified mobile, it also returns the
        /// pending OTP and counts the send.
        /// </summary>
        public LoginCL User_Login(User_LoginIN USER_LOGIN)
        {
            XmlConfigurator.Configure();

            LoginCL objData = new LoginCL();

            if (Common.USER_AGENT() != System.Configuration.ConfigurationManager.AppSettings["User-Agent"].ToString())
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
                return objData;
            }

            try
            {
                // The password is hashed here and the procedure matches the hash against
                // EMAIL_MOBILE, so the plain password is not sent. The IP address from
                // Common.IP_ADDRESS goes along with the device details.
                String pwd = objDb.CreatePasswordHash(USER_LOGIN.PASSWORD);

                String ipaddr = Common.IP_ADDRESS();

                parameters.Clear();
                parameters.Add("@EMAIL_MOBILE", USER_LOGIN.EMAIL_MOBILE);
                parameters.Add("@PASSWORD", pwd);
                parameters.Add("@LOGIN_DEVICE", USER_LOGIN.LOGIN_DEVICE);
                parameters.Add("@IPADDRESS", ipaddr);
                parameters.Add("@UDID", USER_LOGIN.UDID);
                parameters.Add("@DEVICE_TOKEN", USER_LOGIN.DEVICE_TOKEN);
                parameters.Add("@DEVICE_PLATFORM", USER_LOGIN.DEVICE_PLATFORM);
                parameters.Add("@DEVICE_INFO", USER_LOGIN.DEVICE_INFO);
                parameters.Add("@IMEI", USER_LOGIN.IMEI);
                parameters.Add("@MODE", "LOGIN");

                DataSet dsResult = objDb.senddataset_SP("UDSP_SRC_REGISTRATION", parameters);

                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    // 'duplicate access' is checked first and returns 420, then 'invalid' returns
                    // 211; every other RSTATUS counts as a successful login.
                    if (dsResult.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "duplicate access")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)420;
                        return objData;
                    }
                    if (dsResult.Tables[0].Rows[0]["RSTATUS"].ToString().ToLower() == "invalid")
                    {
                        ctx.OutgoingResponse.StatusCode = (HttpStatusCode)211;
                        return objData;
                    }
                    else
                    {
                        // A fresh token overwrites any previous USER_TOKEN, and its expiry
                        // restarts at seven days from now.
                        TokenBuilder tb = new TokenBuilder();
                        String tok = tb.Build_New(Convert.ToInt32(dsResult.Tables[0].Rows[0]["REGISTRATIONID"].ToString()));

                        parameters.Clear();
                        parameters.Add("@REGISTRATIONID", Convert.ToInt32(dsResult.Tables[0].Rows[0]["REGISTRATIONID"].ToString()));
                        parameters.Add("@TOKEN", tok);
                        parameters.Add("@TOKEN_EXP", DateTime.Now.AddDays(7));
                        objDb.ExecuteQry_Parameter("UPDATE STBL_REGISTRATION SET USER_TOKEN=@TOKEN, USER_TOKEN_EXP=@TOKEN_EXP WHERE REGISTRATIONID=@REGISTRATIONID", parameters);


                        objData.REGISTRATIONID = objDb.ENC_REGID(Convert.ToInt32(dsResult.Tables[0].Rows[0]["REGISTRATIONID"].ToString()));
                        objData.NAME = dsResult.Tables[0].Rows[0]["NAME"].ToString();
                        objData.EMAIL = dsResult.Tables[0].Rows[0]["EMAIL"].ToString();
                        objData.MOBILE = dsResult.Tables[0].Rows[0]["MOBILE"].ToString();


                        objData.MOBILE_VERIFY = Convert.ToBoolean(dsResult.Tables[0].Rows[0]["MOBILE_VERIFY"]);
                        // The OTP is returned only for unverified accounts; verified ones leave
                        // MOBILE_OTP at its default.
                        if (!Convert.ToBoolean(dsResult.Tables[0].Rows[0]["MOBILE_VERIFY"]))
                        {
                            objData.MOBILE_OTP = dsResult.Tables[0].Rows[0]["MOBILE_VERI_CODE"].ToString();
                        }

                        // True when the stored PASSWORD column is non-empty; a DBNull also becomes
                        // '' and so gives false.
                        objData.PASSWORD_SET = dsResult.Tables[0].Rows[0]["PASSWORD"].ToString() != "";

                        objData.SERVER_DATETIME = Common.GetUTCdatetime_epoch();
                        objData.USER_TOKEN = tok;

                        objData.SUBSCRIPTION_STATUS = objDb.SubscriptionStatus_Cases(dsResult.Tables[0].Rows[0]["SUBSCRIPTION_STATUS"].ToString());


                        // For an unverified account with a mobile number, each successful login
                        // adds 1 to OTP_SENT and stamps OTP_SENTDATE with the database's
                        // GETDATE(); e.g. three logins before verification raise OTP_SENT by 3. If
                        // this UPDATE throws, the catch sets 500 and returns the already filled
                        // object.
                        if (!Convert.ToBoolean(dsResult.Tables[0].Rows[0]["MOBILE_VERIFY"]) && dsResult.Tables[0].Rows[0]["MOBILE"].ToString() != "")
                        {
                            parameters.Clear();
                            parameters.Add("@REGISTRATIONID", Convert.ToInt32(dsResult.Tables[0].Rows[0]["REGISTRATIONID"].ToString()));
                            objDb.ExecuteQry_Parameter("UPDATE STBL_REGISTRATION SET OTP_SENT+=1,OTP_SENTDATE=GETDATE() WHERE REGISTRATIONID=@REGISTRATIONID", parameters);
                        }

                    }
                }
                else
                {
                    // No row at all gives 209; any row leads to one of the branches above.
                    ctx.OutgoingResponse.StatusCode = (HttpStatusCode)209;
                }
            }
            catch (Exception ex)
            {
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
                logger.Error("User.svc/User_Login: " + ex.Message + "::" + ex.StackTrace);
                return objData;
            }

            return objData;

        }

    }
}
