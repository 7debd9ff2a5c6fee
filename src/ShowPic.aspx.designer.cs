namespace xscj_sql
{
    public partial class ShowPic
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
