/*
 * Fills the page's two literals with a stored mail template, but only on a first request whose
 * query string has both rid and mailid. BODY and SIGNATURE are read from STBL_MAIL_MASTER by
 * mailid. Only for mailid 1 on a local request, the registration row for rid supplies a name and
 * email. These build a token and a reset-password link, which replace the placeholders in the
 * body.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using EvdaDex.Classes;

namespace EvdaDex.mails
{
    public partial class email : System.Web.UI.Page
    {
        DBFunctions objDb = new DBFunctions();
        Hashtable parameters = new Hashtable();
        Enc_Decyption enc_dec = new Enc_Decyption();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["rid"]) && !string.IsNullOrEmpty(Request.QueryString["mailid"]))
                {
                    string RNAME = string.Empty;
                    string REMAIL = string.Empty;
                    string USER = string.Empty;

                    string _Id = Request.QueryString["rid"];
                    parameters.Clear();
                    parameters.Add("@MAILID", Request.QueryString["mailid"]);
                    DataSet dsMAIL = objDb.senddataset_Parameter("SELECT BODY, SIGNATURE FROM STBL_MAIL_MASTER WITH(NOLOCK) WHERE MAILID=@MAILID", parameters);
                    // The reset link carries a live token, so the mail is rendered only for the site itself
                    // (mailsCL fetches it locally, test.aspx executes it), never for an outside requester.
                    if (Request.IsLocal && dsMAIL.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(Request.QueryString["mailid"]) && Request.QueryString["mailid"] == "1")
                    {
                        string URL = string.Empty;
                        parameters.Clear();
                        parameters.Add("@REGISTRATIONID", _Id);
                        DataSet ds = objDb.senddataset_Parameter("SELECT NAME, EMAIL FROM STBL_REGISTRATION WITH(NOLOCK) WHERE REGISTRATIONID=@REGISTRATIONID", parameters);
                        // If rid matches no registration, RNAME and URL stay empty, so both
                        // placeholders are replaced with nothing.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            RNAME = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["NAME"].ToString());
                            REMAIL = HttpUtility.HtmlDecode(ds.Tables[0].Rows[0]["EMAIL"].ToString());
                            // The token is three AES_Encrypt results joined by "$": the email, the
                            // time two hours from now as text, and the registration id, in that
                            // order.
                            USER = enc_dec.AES_Encrypt(REMAIL, enc_dec.passkey) + "$" + enc_dec.AES_Encrypt(DateTime.Now.AddHours(2).ToString(), enc_dec.passkey) + "$" + enc_dec.AES_Encrypt(_Id, enc_dec.passkey);
                            URL = ConfigurationManager.AppSettings["SITE_URL"].ToString() + "/reset-password.aspx?header=false&token=" + USER;
                            URL = "<a href=" + URL + " target='_blank' style='display:block; max-width:175px; text-align:center; margin:0 auto; padding:15px 10px; background-color:#006cff; border-radius:5px; color:#ffffff; text-decoration:none;'>Reset Your Password</a>";
                        }
                        // The name is HTML-encoded after decoding so it shows as text inside the
                        // template, while the template and link are inserted as markup.
                        lblbody.Text = HttpUtility.HtmlDecode(dsMAIL.Tables[0].Rows[0]["BODY"].ToString()).Replace("[#UNAME]", HttpUtility.HtmlEncode(RNAME)).Replace("[#VERIFYLINK]", URL);
                        lblsignature.Text = HttpUtility.HtmlDecode(dsMAIL.Tables[0].Rows[0]["SIGNATURE"].ToString());
                    }
                }
            }
        }
    }
}
