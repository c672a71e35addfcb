using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.IO;
using System.Net;

namespace EvdaDex
{
    public class test : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET sends mail, so postbacks from form1 do not send it again.
            if (!Page.IsPostBack)
            {
                mail();
               
            }
        }


        protected void mail()
        {
            MailMessage mailMsg = new MailMessage();
            mailMsg.To.Add("recipient@mail.example");
            mailMsg.From = new System.Net.Mail.MailAddress("info@sender.example");      
            // Subject and Body Part
            mailMsg.Subject = "Test Sub 2";
            System.IO.StringWriter stringWrite = new System.IO.StringWriter();
            HtmlTextWriter htmlWrite =new HtmlTextWriter(stringWrite);
            // Renders the page into the writer in-process; its output becomes the mail body, and
            // passing true keeps the query string and form values.
            HttpContext.Current.Server.Execute("~/mails/email.aspx?rid=1&mailid=1", htmlWrite,true);

            mailMsg.Body = stringWrite.ToString();
            // The rendered output is HTML markup.
            mailMsg.IsBodyHtml = true;

            //mail sending starts
            using (SmtpClient smtpClient = new SmtpClient())
            using (mailMsg)
            {
                smtpClient.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["SMTP_USER"].ToString(), System.Configuration.ConfigurationManager.AppSettings["SMTP_PASSWORD"].ToString());
                // Send blocks the page request until the server answers and throws on failure, which
                // nothing here catches; the client and the message are released either way.
                smtpClient.Send(mailMsg);
            }

            //mail sending ends

        }
    }

    
}
