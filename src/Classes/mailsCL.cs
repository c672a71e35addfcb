using System.Collections;
using System.Configuration;
using System.Net;
using System.Net.Mail;

namespace EvdaDex.Classes
{
    public class mailsCL
    {
        DBFunctions objDb = new DBFunctions();
        Hashtable parameters = new Hashtable();

        /// <summary>
        /// Sends the password-reset mail: mails/email.aspx rendered for the registration, fetched from
        /// the site itself (Server.Execute needs HttpContext.Current, which WCF operations lack).
        /// Host and port come from mailSettings.
        /// </summary>
        public void send_mail_1(int REGID)
        {
            parameters.Clear();
            parameters.Add("@REGISTRATIONID", REGID);
            string REMAIL = objDb.SendValue_Parameter("SELECT EMAIL FROM STBL_REGISTRATION WHERE REGISTRATIONID=@REGISTRATIONID", parameters);

            MailMessage mailMsg = new MailMessage();
            mailMsg.To.Add(REMAIL);
            mailMsg.From = new MailAddress(ConfigurationManager.AppSettings["MAIL_FROM"].ToString());
            mailMsg.Subject = ConfigurationManager.AppSettings["MAIL_SUBJECT_1"].ToString();
            using (WebClient client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                mailMsg.Body = client.DownloadString(ConfigurationManager.AppSettings["SELF_URL"].ToString() + "/mails/email.aspx?rid=" + REGID + "&mailid=1");
            }
            mailMsg.IsBodyHtml = true;

            SmtpClient smtpClient = new SmtpClient();
            smtpClient.Send(mailMsg);
        }
    }
}
