/*
 * Searches students with SqlDataSource2: MakeSelectSql appends one LIKE filter per filled
 * criterion to a base query and registers its %value% parameter through SetSelectParameter. The
 * search button, paging and row selection each set SelectCommand again before the grid rebinds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace xscj_sql
{
    public partial class StuInfo : System.Web.UI.Page
    {
        /// <summary>
        /// Convert.ToInt32 maps 1 to "男" and every other number, 0 included, to "女".
        /// </summary>
        protected string IsSex(object obxb)
        {
           int a = Convert.ToInt32(obxb);
           if (a == 1)
           {
               return "男";
           }
           else
           {
               return "女";
           }

        }
        private string MakeSelectSql()
        {
            // The 1=1 term lets every filter start with " and"; e.g. number "03", an empty name
            // and all majors give "... WHERE 1=1 and 学号 like @xh" with xh = "%03%".
            string sql = "SELECT * FROM XS WHERE 1=1";
            if ((TextBox1.Text.Trim() != string.Empty))
            {
                sql = sql + " and 学号 like @xh";
                this.SetSelectParameter("xh", "%" + TextBox1.Text.Trim() + "%");
            }
            if ((TextBox2.Text.Trim() != string.Empty))
            {
                sql = sql + " and 姓名 like @xm";
                this.SetSelectParameter("xm", "%" + TextBox2.Text.Trim() + "%");
            }
            if (DropDownList1.Text != "所有专业")
            {
                sql = sql + " and 专业名 like @zym";
                this.SetSelectParameter("zym", "%" + DropDownList1.SelectedValue + "%");
            }

            return sql;
        
        }
        /// <summary>
        /// Removes any same-named parameter first, so repeated searches replace the value instead
        /// of adding a second one.
        /// </summary>
        private void SetSelectParameter(string name, string value)
        {
            Parameter existing = SqlDataSource2.SelectParameters[name];
            if (existing != null)
            {
                SqlDataSource2.SelectParameters.Remove(existing);
            }
            SqlDataSource2.SelectParameters.Add(name, value);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "学生信息查询";
        }
        /// <summary>
        /// Keeps the selected row's cell-1 text in Label4; the search button clears it.
        /// </summary>
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Label4.Text = GridView1.SelectedRow.Cells[1].Text;       
            SqlDataSource2.SelectCommand = this.MakeSelectSql();
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            SqlDataSource2.SelectCommand = this.MakeSelectSql();
        
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Label4.Text = null;
            SqlDataSource2.SelectCommand =this.MakeSelectSql();
        }
    }
}
