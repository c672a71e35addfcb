/*
 * Static helpers for WCF operations: they read values from the current request and convert between
 * DateTime and Unix seconds. The private HEADER method is the one place that reads request
 * headers, and the public header readers build on it. REG_HEADER also decrypts its header, in the
 * format DBFunctions.ENC_REGID writes. All the time methods measure from the shared EPOCH field,
 * so they round-trip with each other.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace EvdaDex.Classes
{
    public class Common
    {
        public interface ITokenBuilder
        {
            string Build(int creds);
        }

        public interface ITokenValidator
        {
            bool IsValid(string token, int REGISTRATIONID);
        }

        static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A request header, "" when it is missing or there is no request.
        /// </summary>
        static string HEADER(string NAME)
        {
            try
            {
                return WebOperationContext.Current.IncomingRequest.Headers[NAME] ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string USER_AGENT()
        {
            return HEADER("User-Agent");
        }

        /// <summary>
        /// The REGISTRATIONID header decrypted back to its id; 0 when missing or unreadable.
        /// </summary>
        public static int REG_HEADER()
        {
            try
            {
                Enc_Decyption enc_dec = new Enc_Decyption();
                // Any failure here ends in the catch and yields 0. That covers an empty or
                // non-Base64 header, a wrong key that spoils the padding, and decrypted text that
                // is not an integer. CredentialsValidator.IsValid accepts only ids above 0.
                return Convert.ToInt32(enc_dec.AES_Decrypt(HEADER("REGISTRATIONID"), enc_dec.passkey));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The USER_TOKEN header; behind FastCGI its underscore comes back as a dash.
        /// </summary>
        public static string REG_TOKEN()
        {
            string token = HEADER("USER_TOKEN");
            return token != "" ? token : HEADER("USER-TOKEN");
        }

        public static string IP_ADDRESS()
        {
            try
            {
                RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                return endpoint.Address;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static long GetUTCdatetime_epoch()
        {
            return GetUTCdatetime_custom_epoch(DateTime.UtcNow);
        }

        public static long GetUTCdatetime_custom_epoch(DateTime dt)
        {
            // ToUniversalTime treats a DateTime of Unspecified kind as local time. The cast
            // truncates toward zero, so 1970-01-02 00:00:00.9 UTC gives 86400.
            return (long)(dt.ToUniversalTime() - EPOCH).TotalSeconds;
        }

        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            // The result has Kind Local in the server's time zone, so passing it back to
            // GetUTCdatetime_custom_epoch returns the same seconds.
            return EPOCH.AddSeconds(unixTimeStamp).ToLocalTime();
        }
    }
}
