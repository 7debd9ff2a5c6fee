/*
 * Score query page whose code-behind only sets the page title on each load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace xscj_sql
{
    public partial class StuCJ : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "学生成绩查询";
        
        }
    }
}
