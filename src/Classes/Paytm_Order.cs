/*
 * Payment-gateway helpers for two providers. Paytm_Order builds the Paytm request checksum from
 * configured merchant values, verifies the checksum on a returned transaction, makes order IDs and
 * queries the status API for an order; payu_createorder builds a PayU SHA-512 hash from a
 * configured field sequence plus salt. Both make order IDs the same way: random bytes, the
 * registration ID and the clock hashed and cut to 20 hex characters. Settings come from
 * appSettings, so a missing key surfaces as an exception where it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Configuration;
using log4net.Config;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;

namespace EvdaDex.Classes
{
    /// <summary>
    /// Values are read once, when the type is first touched; if any of these appSettings keys is
    /// absent, ToString on null throws and the first use of PaytmConstants fails with a
    /// TypeInitializationException.
    /// </summary>
    public static class PaytmConstants
    {
        public static string MID = ConfigurationManager.AppSettings["PAYTM_MID"].ToString();                  //PAYTM Merchant ID
        public static string MERCHANT_KEY = ConfigurationManager.AppSettings["PAYTM_MERCHANT_KEY"].ToString();
        public static string INDUSTRY_TYPE_ID = ConfigurationManager.AppSettings["PAYTM_INDUSTRY_TYPE_ID"].ToString();
        public static string CHANNEL_ID = ConfigurationManager.AppSettings["PAYTM_CHANNEL_ID"].ToString();
        public static string WEBSITE = ConfigurationManager.AppSettings["PAYTM_WEBSITE"].ToString();
        public static string CALLBACK_URL = ConfigurationManager.AppSettings["PAYTM_Callback_URL"].ToString();
    }



    public class Paytm_Order
    {

        log4net.ILog logger = log4net.LogManager.GetLogger("ErrorLog");

        /// <summary>
        /// Collects the fields to be signed and returns the checksum computed over them with the
        /// merchant key; the checksum covers exactly the entries in paramList, so the request sent
        /// to Paytm must carry the same fields and values.
        /// </summary>
        public string generate_checksum(string ORDER_ID, string CUST_ID, string TXN_AMOUNT, string MOBILE_NO, string EMAIL, string PROD_INFO)
        {
           
            Dictionary<string, string> paramList = new Dictionary<string, string>();

            paramList.Add("MID", PaytmConstants.MID);                               
            paramList.Add("ORDER_ID", ORDER_ID);
            paramList.Add("CUST_ID", CUST_ID);   
            paramList.Add("CHANNEL_ID", PaytmConstants.CHANNEL_ID);        
            paramList.Add("INDUSTRY_TYPE_ID", PaytmConstants.INDUSTRY_TYPE_ID);           
            paramList.Add("WEBSITE", PaytmConstants.WEBSITE);                       
            paramList.Add("TXN_AMOUNT", TXN_AMOUNT);                                

            // A PayTM_LIVE value other than "0" adds mobile and email and appends the order ID to
            // the callback, e.g. base X and order A1 give XA1; with "0" the bare callback is used
            // and mobile and email are left out.
            if (ConfigurationManager.AppSettings["PayTM_LIVE"].ToString() != "0")
            {
                paramList.Add("MOBILE_NO", MOBILE_NO);                              
                paramList.Add("EMAIL", EMAIL);                                      
                paramList.Add("CALLBACK_URL", PaytmConstants.CALLBACK_URL + ORDER_ID); 
            }
            else
            {
                paramList.Add("CALLBACK_URL", PaytmConstants.CALLBACK_URL);             
            }

            return paytm.CheckSum.generateCheckSum(PaytmConstants.MERCHANT_KEY, paramList);             
            
           
        }

        /// <summary>
        /// Rebuilds the response fields in a dictionary and checks CHECKSUMHASH against them with
        /// the merchant key; returns false on a mismatch or if verification throws.
        /// </summary>
        public bool verify_checksum(
            String STATUS, String BANKNAME, string ORDERID, string TXNAMOUNT, string TXNDATE, string MID, string TXNID, string RESPCODE, string PAYMENTMODE,
            string BANKTXNID, string CURRENCY, string GATEWAYNAME, string RESPMSG, string CHECKSUMHASH)
        {

            Dictionary<string, string> paramList = new Dictionary<string, string>();
            bool isValideChecksum = false;


            try
            {
                paramList.Add("STATUS", STATUS);  
                paramList.Add("BANKNAME", BANKNAME);
                paramList.Add("ORDERID", ORDERID);               
                paramList.Add("TXNAMOUNT", TXNAMOUNT);                             
                paramList.Add("TXNDATE", TXNDATE);                               
                paramList.Add("MID", MID);                                     
                paramList.Add("TXNID", TXNID);                                 
                paramList.Add("RESPCODE", RESPCODE);                           
                paramList.Add("PAYMENTMODE", PAYMENTMODE);
                paramList.Add("BANKTXNID", BANKTXNID);                         
                paramList.Add("CURRENCY", CURRENCY);
                paramList.Add("GATEWAYNAME", GATEWAYNAME);                     
                paramList.Add("RESPMSG", RESPMSG);
                  
                // CHECKSUMHASH itself stays out of paramList and is passed separately, exactly as
                // received.
                isValideChecksum = paytm.CheckSum.verifyCheckSum(PaytmConstants.MERCHANT_KEY, paramList, CHECKSUMHASH);   //Sent by Paytm pass same as received
            }
            catch(Exception)
            {
                return isValideChecksum;
            }
            return isValideChecksum;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with SHA-512 and writes each of the 64 bytes as two lowercase hex
        /// digits, so the result is always 128 characters.
        /// </summary>
        public string Generatehash512(string text)
        {

            byte[] message = Encoding.UTF8.GetBytes(text);

            SHA512Managed hashString = new SHA512Managed();
            string hex = "";
            foreach (byte x in hashString.ComputeHash(message))
            {
                hex += String.Format("{0:x2}", x);
            }
            return hex;
        }

        /// <summary>
        /// Order ID: 32 cryptographically random bytes in Base64, the registration ID and the local
        /// time down to milliseconds are hashed, and the first 20 of the 128 hex characters are
        /// kept.
        /// </summary>
        public string transid(Int32 REGISTRATIONID)
        {
            byte[] nonce = new byte[32];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(nonce);
            }
            string transid = Generatehash512(Convert.ToBase64String(nonce) + REGISTRATIONID.ToString() + DateTime.Now.ToString() + DateTime.Now.Millisecond.ToString()).Substring(0, 20);            
            // Each call blocks the thread for 10 ms before returning, so back-to-back calls on one
            // thread see different timestamps.
            System.Threading.Thread.Sleep(10);
            return transid;

        }


        /// <summary>
        /// Asks the status API about one order. The return type varies: a JObject with the parsed
        /// reply on success, the raw reply body as a string on an HTTP error that has a response,
        /// otherwise an exception message string, so callers must check the type.
        /// </summary>
        public object PayTM_CheckPayment(string TRANSACTIONID)
        {
            try
            {
                //Set up logging
                log4net.Config.XmlConfigurator.Configure();


                string adminURL = ConfigurationManager.AppSettings["PAYTM_PaystatusAPI"].ToString();

                Dictionary<String, String> parameters = new Dictionary<String, String>();
                parameters.Add("MID", ConfigurationManager.AppSettings["PAYTM_MID"].ToString());
                parameters.Add("ORDERID", TRANSACTIONID);

                // The checksum covers MID and ORDERID only and is URL-encoded before joining the
                // dictionary, so the serialized JSON carries the encoded form.
                string CHECKSUMHASH = HttpUtility.UrlEncode(paytm.CheckSum.generateCheckSum(ConfigurationManager.AppSettings["PAYTM_MERCHANT_KEY"].ToString(), parameters));

                parameters.Add("CHECKSUMHASH", CHECKSUMHASH);
                string paramsJson = new JavaScriptSerializer().Serialize(parameters);
                // Removes every backslash and turns :"{ into :{ and }", into }, in the serialized
                // text.
                paramsJson = paramsJson.Replace("\\", "").Replace(":\"{", ":{").Replace("}\",", "},");

              

                // The same JSON is appended to the API URL and also written as the POST body.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(adminURL + paramsJson);
                request.ContentType = "application/json";
                request.Method = "POST";
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(paramsJson);
                }
                string result = string.Empty;
                using (var responseReader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    result = responseReader.ReadToEnd();
                }


                // A reply that isn't valid JSON makes JObject.Parse throw, which the general catch
                // turns into its message string.
                return JObject.Parse(result);
            }
            catch (WebException e)
            {               
                // With no response at all, such as a failed connection or a timeout, only the
                // exception message is left to return.
                if (e.Response == null)
                {
                    return e.Message;
                }
                // For HTTP error statuses the body is read and returned unparsed, as a string
                // rather than a JObject.
                using (var responseReader = new StreamReader(((HttpWebResponse)e.Response).GetResponseStream()))
                {
                    string jsonString = responseReader.ReadToEnd();
                    return jsonString;
                }
            }
            catch (Exception e)
            {
              
                return e.Message;
            }


        }

    }



    /// <summary>
    /// Builds PayU request hashes and order IDs; the hashing and transid logic match Paytm_Order's.
    /// </summary>
    public class payu_createorder
    {

        log4net.ILog logger = log4net.LogManager.GetLogger("ErrorLog");
        String response_value = string.Empty;
        Hashtable parameters = new Hashtable();

        public string Generatehash512(string text)
        {

            byte[] message = Encoding.UTF8.GetBytes(text);

            SHA512Managed hashString = new SHA512Managed();
            string hex = "";
            foreach (byte x in hashString.ComputeHash(message))
            {
                hex += String.Format("{0:x2}", x);
            }
            return hex;
        }

        /// <summary>
        /// Walks the names in PAYU_hashSequence in order, appending each known field's value plus
        /// "|", then appends PAYU_SALT and returns the SHA-512 hex. Example: sequence
        /// key|txnid|amount with key K, id T1 and amount "250" gives "K|T1|250.0|" followed by the
        /// salt. Names it doesn't recognise add nothing, not even a separator.
        /// </summary>
        public string get_Hash(string TRANSACTIONID, string PAYAMOUNT, string PRODUCTINFO, string NAME, string EMAIL, string UDF1)
        {
            string hash_string = string.Empty;            

            string[] hashVarsSeq = ConfigurationManager.AppSettings["PAYU_hashSequence"].Split('|');

            foreach (string hash_var in hashVarsSeq)
            {


                if (hash_var == "key") {
                    hash_string += ConfigurationManager.AppSettings["PAYU_MERCHANT_KEY"];
                    hash_string = hash_string + "|";
                } else if (hash_var == "txnid") {
                    hash_string += TRANSACTIONID;
                    hash_string = hash_string + "|";
                } else if (hash_var == "amount") {
                    // The amount is parsed with the current culture and rounded to one decimal, so
                    // "12.34" is hashed as "12.3"; a non-numeric amount throws FormatException.
                    hash_string += Convert.ToDouble(PAYAMOUNT).ToString("0.0");
                    hash_string = hash_string + "|";
                } else if (hash_var == "productinfo") {
                    hash_string += PRODUCTINFO;
                    hash_string = hash_string + "|";
                } else if (hash_var == "firstname")   {
                    hash_string += NAME;
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "email")
                {
                    hash_string += EMAIL;
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf1")
                {
                    hash_string += UDF1;
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf2")
                {                    
                    // udf2 through udf10 never carry a value here; each contributes an empty slot
                    // and its separator.
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf3")
                {                    
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf4")
                {                    
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf5")
                {
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf6")
                {
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf7")
                {
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf8")
                {
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf9")
                {
                    hash_string = hash_string + "|";
                }
                else if (hash_var == "udf10")
                {
                    hash_string = hash_string + "|";
                }                 

            }
            hash_string += ConfigurationManager.AppSettings["PAYU_SALT"];

            return Generatehash512(hash_string).ToLower();
        }

        public string transid(Int32 REGISTRATIONID)
        {
            byte[] nonce = new byte[32];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(nonce);
            }
            // Same order-ID scheme as Paytm_Order.transid, including the 10 ms pause.
            string transid = Generatehash512(Convert.ToBase64String(nonce) + REGISTRATIONID.ToString() + DateTime.Now.ToString() + DateTime.Now.Millisecond.ToString()).Substring(0, 20);            
            System.Threading.Thread.Sleep(10);
            return transid;

        }

    }
    
}
