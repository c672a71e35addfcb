/*
 * REST-style WCF contract for the account, login, subscription and payment endpoints, each
 * answering in JSON. Each POST operation takes one JSON object, of the matching class from
 * EvdaDex.Classes.inputclasses, as the whole request body. The GET operations take no parameters,
 * so nothing in the URI or body selects what they return.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using EvdaDex.Classes;
using EvdaDex.Classes.inputclasses;

namespace EvdaDex
{
    [ServiceContract]
    public interface IUser
    {
        /// <summary>
        /// Bare style: the body is the ForgotPwdIN object itself, not wrapped in a FORGOTPWD
        /// member, and the reply is a single ForgotPwdCL object. Every POST in this contract uses
        /// this style.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Forgot_Pwd", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ForgotPwdCL Forgot_Pwd(ForgotPwdIN FORGOTPWD);

        /// <summary>
        /// This GET and the other two without parameters have no query variables in their
        /// UriTemplate, so each route is just the operation name.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "User_Profile", ResponseFormat = WebMessageFormat.Json)]
        User_ProfileCL User_Profile();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "User_SubscriptionPayments", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        User_SubscriptionPaymentsCL User_SubscriptionPayments(User_SubscriptionPaymentsIN USER_SUBSCRIPTIONPAYMENTS);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Verify_PAYMENT", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        VerifyOrderCL Verify_PAYMENT(Verify_OrderIN VERIFY_ORDER);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Create_PAYMENT", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateOrderCL Create_PAYMENT(Create_OrderIN CREATE_ORDER);

        [OperationContract]
        [WebGet(UriTemplate = "User_Subscription_Status", ResponseFormat = WebMessageFormat.Json)]
        User_SubscriptionStatusCL User_Subscription_Status();

        [OperationContract]
        [WebGet(UriTemplate = "User_Subscription", ResponseFormat = WebMessageFormat.Json)]
        User_SubscriptionCL User_Subscription();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Change_Password", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Change_PasswordCL Change_Password(Change_PasswordIN CHANGE_PASSWORD);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Verify_Mobile", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Verify_MobileCL Verify_Mobile(Verify_MobileIN VERIFY_MOBILE);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SignUp", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SignUpCL SignUp(User_SignUpIN USER_SIGNUP);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "User_Login", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        LoginCL User_Login(User_LoginIN USER_LOGIN);
    }
}
