/*
 * Lets a user save or delete each student's score for the course chosen in DropDownList2, one
 * GridView1 row at a time. Selecting a row checks that row's input and passes the student number,
 * course number and score to the CJ_Data stored procedure, then reloads. Every reload goes through
 * stuKCM_SelectedIndexChanged, which caches the course in stukch and rebinds GridView1 before
 * GridView1_StuCJBind fills each row's score box from xs_kc. Each request gets a new page
 * instance, so stukch starts null and must be set this way before every fill.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySql.Data.MySqlClient;


namespace xscj_sql
{
    public partial class AddScore : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "学生成绩添加";
        }
        /// <summary>
        /// Any radio value other than "保存" takes the delete path, including an empty selection;
        /// only the save path reads and checks the score box.
        /// </summary>
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e) //保存或删除成绩触发事件
        {
            string cj = null; //要插入的成绩
            int cjint = 0; //成绩——整数类型
            // Cell 3 holds both the radio list and the score box, and cell 1 holds the student
            // number.
            string SelectValue = ((RadioButtonList)GridView1.SelectedRow.Cells[3].FindControl("RadioButtonList1")).Text;
            if (SelectValue == "保存")
            {
                cj = ((TextBox)(GridView1.SelectedRow.Cells[3].FindControl("TextBox1"))).Text;
                if (cj == string.Empty)
                {
                    Response.Write("<script>alert('请输入成绩！')</script>");
                    return;
                }
                // Non-numeric input such as "8a" gets the same alert as a score outside 0 to 100.
                if (int.TryParse(cj, out cjint) && cjint >= 0 && cjint <= 100)
                { }
                else
                {
                    Response.Write("<script>alert('请输入0到100之间的数')</script>");
                    return;
                }

            }
            else
            {
                // The delete path sends -1 as the score; the success message below tells the two
                // paths apart by this same string.
                cj = "-1";
                cjint = int.Parse(cj);
            }
            string stuxh = GridView1.SelectedRow.Cells[1].Text.Trim();
            string stukch = DropDownList2.SelectedValue;
            string connStr =
            ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
            MySqlConnection conn = new MySqlConnection(connStr);
            // Failures propagate after the finally block closes the connection, so the success
            // alert and the reload are skipped.
            try
            {
                conn.Open();

                MySqlCommand myCmd = new MySqlCommand();
                myCmd.Connection = conn;

                myCmd.CommandType = CommandType.StoredProcedure;
                myCmd.CommandText = "CJ_Data";

                MySqlParameter xh = myCmd.Parameters.Add("@in_xh", MySqlDbType.String);
                xh.Direction = ParameterDirection.Input;

                MySqlParameter kch = myCmd.Parameters.Add("@in_kch", MySqlDbType.String);
                kch.Direction = ParameterDirection.Input;
                MySqlParameter stucj = myCmd.Parameters.Add("@in_cj", MySqlDbType.Int32);
                stucj.Direction = ParameterDirection.Input;

                xh.Value = stuxh;
                kch.Value = stukch;
                stucj.Value = cjint;
                myCmd.ExecuteReader();

                // A saved score has passed the 0 to 100 check, so cj can equal "-1" only on the
                // delete path.
                if (cj == "-1")
                {
                    Response.Write("<script>alert('删除成功！')</script>");
                }
                else
                {
                    Response.Write("<script>alert('保存成功！')</script>");
                }

            }


            finally
            {
                conn.Close();
            }
            this.stuKCM_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Rows on the new page are bound without scores, so they are filled again through the
        /// shared reload.
        /// </summary>
        protected void GridView1_PageIndexChanged(object sender, EventArgs e)
        {
            this.stuKCM_SelectedIndexChanged(null, null);
        

        }
        /// <summary>
        /// Caches the trimmed course number in stukch. GridView1_StuCJBind reads it, so this must
        /// run before any rebind. GridView1 is bound first, so the scores go into the rows shown
        /// after a page change or a save.
        /// </summary>
        protected void stuKCM_SelectedIndexChanged(object sender, EventArgs e)
        {
            stukch = DropDownList2.SelectedValue.Trim();
            GridView1.DataBind();
            this.GridView1_StuCJBind();
            
        }
        /// <summary>
        /// Clears every row's box, then for each xs_kc row of the cached course writes its score
        /// into the first grid row whose trimmed cell-1 text equals the student number; e.g. a
        /// reader row ("001", 85) puts "85" into that student's box, and students without a row
        /// stay blank.
        /// </summary>
        protected void GridView1_StuCJBind()
        {
            string connStr =
               ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
            MySqlConnection conn = new MySqlConnection(connStr);
            // A NULL score reads back as DBNull, whose ToString gives an empty string, so that box
            // also stays blank.
            string sqlStr = "select 学号,convert(成绩,SIGNED int) as 成绩 from xs_kc where 课程号=@kch"; //成绩清空，编辑状态
            MySqlDataReader mysdr = null;
            try
            {
                conn.Open();
                MySqlCommand myComm = new MySqlCommand(sqlStr, conn);
                myComm.Parameters.AddWithValue("@kch", stukch);
                mysdr = myComm.ExecuteReader();
                foreach (GridViewRow gvr in GridView1.Rows)
                {
                    ((TextBox)(gvr.Cells[3].FindControl("TextBox1"))).Text = null;
                }
                while (mysdr.Read())
                {

                    string xhstr = mysdr["学号"].ToString();
                    string cjstr = mysdr["成绩"].ToString();
                    foreach (GridViewRow gvr in GridView1.Rows)
                    {
                        string gvrxh = gvr.Cells[1].Text.Trim();
                        if (gvrxh == xhstr)
                        {
                            ((TextBox)(gvr.Cells[3].FindControl("TextBox1"))).Text = cjstr;
                            // Only the first matching grid row gets the score.
                            break;
                        }
                    }
                }

            }
            catch
            {
                // Errors are only shown as an alert; boxes filled before the failure keep their
                // values.
                Response.Write("<script>alert('查询成绩出现异常')</script>");
            }
            finally
            {
                // If Open or ExecuteReader throws, mysdr is still null.
                if (mysdr != null)
                {
                    mysdr.Close();
                }
                conn.Close();
            }
        }
        private string stukch = null;

        /// <summary>
        /// Once the course list is bound, loads the grid and scores for its initial selection.
        /// </summary>
        protected void DropDownList2_DataBound(object sender, EventArgs e)
        {
            this.stuKCM_SelectedIndexChanged(null, null);
        }
    }
}
