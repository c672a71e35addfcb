/*
 * Writes in-app notification rows: InApp_SUBSCRIPTION_1ST composes a subscription greeting and
 * passes it to SAVE_INAPP, which inserts it into STBL_INAPP_NOTIFICATION.
 */
using System;
using System.Collections;
using System.Web;


namespace EvdaDex.Classes
{
    public class InAppCL
    {
        DBFunctions objDb = new DBFunctions();
        /// <summary>
        /// Reused by every SAVE_INAPP call on this instance, so one instance should not run inserts
        /// from two threads at once.
        /// </summary>
        Hashtable parameters = new Hashtable();
        log4net.ILog logger = log4net.LogManager.GetLogger("ErrorLog");

        /// <summary>
        /// Returns true once the row is written; any exception during the insert is swallowed and
        /// reported only as false.
        /// </summary>
        public bool InApp_SUBSCRIPTION_1ST(Int32 TID, int REGISTRATIONID, string NAME)
        {
            try
            {
                string DEEP_LINK = ""; 
                string NOTIFICATION = "Hey " + NAME + ", Your Subscription has been successfully activated! Enjoy the upcoming Challenges on MiroTia!"; //BODY
                

                SAVE_INAPP(TID, "Subscription 1st", NOTIFICATION, REGISTRATIONID, "Individual", DEEP_LINK);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected void SAVE_INAPP(Int32 TID, string NOTID, string NOTIFICATION, int REGISTRATIONID, string NOTTYPE, string DEEP_LINK)
        {
            // Cleared first so keys from an earlier call don't make Add throw on a duplicate key;
            // NOTDATE comes from the database's GETDATE(), not the web server clock.
            parameters.Clear();
            parameters.Add("@TID", TID);
            parameters.Add("@NOTID", NOTID);
            parameters.Add("@NOTIFICATION", NOTIFICATION);
            parameters.Add("@REGISTRATIONID", REGISTRATIONID);
            parameters.Add("@NOTTYPE", NOTTYPE);
            parameters.Add("@DEEP_LINK", DEEP_LINK);
            objDb.ExecuteQry_Parameter("INSERT INTO STBL_INAPP_NOTIFICATION (TID, NOTID, NOTIFICATION, REGISTRATIONID, NOTTYPE, NOTDATE, DEEP_LINK) VALUES (@TID, @NOTID, @NOTIFICATION, @REGISTRATIONID, @NOTTYPE, GETDATE(), @DEEP_LINK)", parameters);
        }
    }
}
