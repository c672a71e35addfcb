namespace EvdaDex.mails
{
    public partial class testpage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
