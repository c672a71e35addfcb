namespace EvdaDex.mails
{
    public partial class email
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Literal lblbody;

        protected global::System.Web.UI.WebControls.Literal lblsignature;
    }
}
