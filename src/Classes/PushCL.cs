/*
 * Records push notifications and sends them through the Firebase Cloud Messaging legacy HTTP
 * endpoint. SAVE_PUSH inserts a notification row, raises the recipient's badge count, reads the
 * new count back and hands everything to SEND_PUSH, which builds the FCM JSON and posts it;
 * Media_type maps a file extension to a media category. The instance Hashtable is reused by every
 * query, so SAVE_PUSH clears and refills it between steps.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Net;
using System.Web;
using System.IO;
using System.Text;
using System.Configuration;
using Newtonsoft.Json;

namespace EvdaDex.Classes
{
    public class PushCL
    {
        DBFunctions objDb = new DBFunctions();
        /// <summary>
        /// Shared across calls and cleared at each use, so one instance should not run two
        /// SAVE_PUSH calls concurrently.
        /// </summary>
        Hashtable parameters = new Hashtable();

        /// <summary>
        /// Returns true without saving or sending anything; its parameters are not used.
        /// </summary>
        public bool Push_TEST(Int32 TID, int REGISTRATIONID, string NAME, string DEVICE_TOKEN, string DEVICE_PLATFORM)
        {
            try
            {
              return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The badge count is raised before it is read back, so the value sent includes this
        /// notification, e.g. a stored count of 4 is sent as "5".
        /// </summary>
        protected void SAVE_PUSH(Int32 TID, string NOTID, string NOTIFICATION, int REGISTRATIONID, string NOTTYPE, string DEVICE_TOKEN, string DEVICE_PLATFORM, string DEEP_LINK, string THUMB_URL, string MEDIA_URL, string MEDIA_TYPE, string MEDIA_EXTENSION)
        {
            parameters.Clear();
            parameters.Add("@TID", TID);
            parameters.Add("@NOTID", NOTID);
            parameters.Add("@NOTIFICATION", NOTIFICATION);
            parameters.Add("@REGISTRATIONID", REGISTRATIONID);
            parameters.Add("@NOTTYPE", NOTTYPE);
            parameters.Add("@DEVICE_TOKEN", DEVICE_TOKEN);
            parameters.Add("@DEVICE_PLATFORM", DEVICE_PLATFORM);
            parameters.Add("@DEEP_LINK", DEEP_LINK);
            // DATA_SENT is stored as 1 before any send is attempted, and the result of SEND_PUSH
            // isn't checked, so the row holds 1 whatever the delivery outcome.
            parameters.Add("@DATA_SENT", 1);

            

            objDb.ExecuteQry_Parameter("INSERT INTO STBL_PUSH_NOTIFICATION (TID, NOTID, NOTIFICATION, REGISTRATIONID, NOTTYPE, NOTDATE, DEVICE_TOKEN, DEVICE_PLATFORM, DATA_SENT, DEEP_LINK) VALUES (@TID, @NOTID, @NOTIFICATION, @REGISTRATIONID, @NOTTYPE, GETDATE(), @DEVICE_TOKEN, @DEVICE_PLATFORM, @DATA_SENT, @DEEP_LINK)", parameters);

            //INCREASE BADGE
            objDb.ExecuteQry_Parameter("IF EXISTS (SELECT * FROM STBL_REGISTRATION_CHILD1 WHERE REGISTRATIONID=@REGISTRATIONID) BEGIN UPDATE STBL_REGISTRATION_CHILD1 SET BADGE_COUNT = ISNULL(BADGE_COUNT,0)+1 WHERE REGISTRATIONID=@REGISTRATIONID END ELSE BEGIN INSERT INTO STBL_REGISTRATION_CHILD1 (REGISTRATIONID, BADGE_COUNT) VALUES (@REGISTRATIONID, 1) END", parameters);

            //SEND PUSH
                // Cleared so the select binds only @REGISTRATIONID.
                parameters.Clear();
                parameters.Add("@REGISTRATIONID", REGISTRATIONID);
                DataSet dsPush = objDb.senddataset_Parameter("SELECT ISNULL(BADGE_COUNT,0) BADGE_COUNT FROM STBL_REGISTRATION_CHILD1 WHERE REGISTRATIONID=@REGISTRATIONID", parameters);
                string BADGE = "";
                // The badge upsert above normally guarantees a row; if none is found BADGE stays
                // empty and is sent that way.
                if (dsPush.Tables[0].Rows.Count > 0)
                {
                    BADGE = dsPush.Tables[0].Rows[0]["BADGE_COUNT"].ToString();
                }


                SEND_PUSH(NOTID, NOTIFICATION, REGISTRATIONID, DEVICE_TOKEN, DEVICE_PLATFORM, BADGE, DEEP_LINK, THUMB_URL, MEDIA_URL, MEDIA_TYPE, MEDIA_EXTENSION);

            }

        /// <summary>
        /// Returns true once FCM answers without an HTTP error and false on any exception,
        /// including a null DEVICE_TOKEN or a non-success status that makes GetResponse throw; the
        /// reply body is deserialized but not inspected.
        /// </summary>
        public bool SEND_PUSH(string NOTID, string NOTIFICATION, Int32 REGISTRATIONID, string DEVICE_TOKEN, string DEVICE_PLATFORM, string BADGE = "", string DEEP_LINK = "", string THUMB_URL = "", string MEDIA_URL = "", string MEDIA_TYPE = "", string MEDIA_EXTENSION = "", bool MUTABLE_CONTENT = false)
        {

            try
            {
                HttpWebRequest requestfordevice =  WebRequest.Create("https://fcm.googleapis.com/fcm/send") as HttpWebRequest;
                requestfordevice.KeepAlive = true;
                requestfordevice.Method = "POST";
                requestfordevice.ContentType = "application/json";

                //WITH SPLIT 
                List<string> result = DEVICE_TOKEN.Split(',').ToList();

             
                // DEVICE_TOKEN is a comma-separated list, e.g. "t1,t2" gives two registration ids;
                // an empty string yields one empty token, and spaces after commas stay part of the
                // token.
                int count = result.Count;
                string[] devicetoken = new string[count];
                for (int counter = 0; counter < count; counter++)
                {
                        devicetoken[counter] = result[counter];
                }


                //REQUEST JSON
                if (!string.IsNullOrEmpty(MEDIA_URL))
                {
                    // Any media URL forces MUTABLE_CONTENT on, whatever the caller passed, and
                    // that value goes out as content_available.
                    MUTABLE_CONTENT = true;
                }


                // time_to_live is in seconds; NOTID serves as both title and click_action, and the
                // badge goes out as a string both at top level and inside notification.
                string JSON = JsonConvert.SerializeObject(new
                {
                    registration_ids = devicetoken,
                    content_available = MUTABLE_CONTENT,
                    time_to_live = 21600,  //6hours
                    badge = BADGE, //BADGE COUNT

                    data = new
                    {
                        deeplink = DEEP_LINK,
                        thumb_url = THUMB_URL,
                        media_url = MEDIA_URL,
                        media_type = MEDIA_TYPE,
                        media_extension = MEDIA_EXTENSION
                    },

                    notification = new
                    {
                        title = NOTID,
                        body = NOTIFICATION,
                        badge = BADGE, //BADGE COUNT
                        image = THUMB_URL,
                        click_action = NOTID
                    }

                });

                Byte[] byteArray = Encoding.UTF8.GetBytes(JSON);
                // Length is the UTF-8 byte count, not the character count, so non-ASCII message
                // text is sized correctly.
                requestfordevice.ContentLength = byteArray.Length;
                // Uses the legacy server-key header; a missing Firebase_KEY setting throws here
                // and the method returns false.
                requestfordevice.Headers.Add("Authorization", "Key=" + ConfigurationManager.AppSettings["Firebase_KEY"].ToString());

                using (Stream streamfordevice = requestfordevice.GetRequestStream())
                {
                    streamfordevice.Write(byteArray, 0, byteArray.Length);

                    using (WebResponse responsefordevice = requestfordevice.GetResponse())
                    {
                        using (Stream responseStreamfordevice = responsefordevice.GetResponseStream())
                        {
                            using (StreamReader sReaderfordevice = new StreamReader(responseStreamfordevice))
                            {
                                var responseLinefordevice = sReaderfordevice.ReadToEnd();
                                FCMResponse response = JsonConvert.DeserializeObject<FCMResponse>(responseLinefordevice);
                            }
                        }

                    }


                }

                return true;



            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Matches lowercase extensions with a leading dot only; anything else, such as ".PNG" or
        /// "png", comes back unchanged, and null returns null.
        /// </summary>
        public string Media_type(string input_type)
        {
            switch (input_type)
            {
                //GIF
                case ".gif":
                    return "gif";                    

                //IMAGE
                case ".png":
                    return "image";
                case ".jpg":
                    return "image";
                case ".jpeg":
                    return "image";
                case ".webp":
                    return "image";

                //VIDEO
                case ".mp4":
                    return "video";
                case ".mov":
                    return "video";

                //AUDIO
                case ".wav":
                    return "audio";
                case ".mp3":
                    return "audio";

                default:
                    return input_type;
            }
        }

    }

}
