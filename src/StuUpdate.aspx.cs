/*
 * Maintains one xs student record, chosen by its number in xhlist, inside DetailsView1.
 * DetailsDataBind reads that row and binds the view from a live reader. It runs when xhlist binds
 * or changes, on entering edit, on cancel, after an update and after a delete. The insert, update
 * and delete handlers run their own parameterized SQL instead of a data source. They read inputs
 * from fixed view rows (0 number, 1 name, 2 major, 4 birth date template, 6 remark) and from
 * CheckBox1 for sex. A separate button writes an uploaded file into the 照片 column, and a calendar
 * in row 4 fills the date box.
 */
using System;
using System.Configuration;
using System.Data;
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
    public partial class StuUpdate : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "学生信息更新！";
        }
        /// <summary>
        /// True only when the value converts to 1, the same code StrIsSex shows as "男" and the
        /// handlers store for a checked CheckBox1.
        /// </summary>
        protected bool IsSex(object a)
        {
            int b = Convert.ToInt32(a);
            if (b == 1)
            {
                return true;
            }
            else
            {
                return false;
            } 
        
        }
        protected string StrIsSex(object xb)
        {
            int a = Convert.ToInt32(xb);
            if (a == 1)
            {
                return "男";
            }
            else
            {
                return "女";
            }

        }
        /// <summary>
        /// The reader is consumed by DataBind inside the try, before finally closes the connection
        /// it depends on; a failed read only raises an alert.
        /// </summary>
        protected void DetailsDataBind()
        {
            string connStr =
            ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
            string xh = xhlist.SelectedValue;
            string sqlStr = "select 学号,姓名,专业名,性别,出生日期,总学分,备注,照片 from xs where 学号=@xh";
            MySqlConnection conn = new MySqlConnection(connStr);
            //读取详细数据
            try
            {
                conn.Open();
                MySqlCommand myComm = new MySqlCommand(sqlStr, conn);
                myComm.Parameters.AddWithValue("@xh", xh);
                DetailsView1.DataSource = myComm.ExecuteReader();
                DetailsView1.DataBind();
            }
            catch
            {
                Response.Write("<script>alert('读取数据出错！')</script>");
            }
            finally
            {
                conn.Close();
            } 
        
        
        }
        /// <summary>
        /// Reveals the calendar held in the birth date row's template.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Calendar Calendar1 = (Calendar)DetailsView1.Rows[4].Cells[1].FindControl("Calendar1");
            Calendar1.Visible = true;
        }
        protected void Calendar1_SelectionChanged(object sender, EventArgs e)
        {
          TextBox TextBox1 = (TextBox)DetailsView1.Rows[4].Cells[1].FindControl("TextBox1");
          Calendar Calendar1 = (Calendar)DetailsView1.Rows[4].Cells[1].FindControl("Calendar1");
          // DateTime.ToString uses the current culture and includes a time part, and this text is
          // what insert and update store as 出生日期.
          TextBox1.Text = Calendar1.SelectedDate.ToString();
 
        }
        /// <summary>
        /// Stores the whole uploaded file as a Blob on the row of xhlist's selected number; with no
        /// EditUpload control or no chosen file it only writes a message, and database errors
        /// propagate after the connection closes.
        /// </summary>
        protected void uploadBtn_Click(object sender, EventArgs e)
        {
            string xh = xhlist.SelectedValue;
            FileUpload up = DetailsView1.FindControl("EditUpload") as FileUpload;

            if (up != null && !string.IsNullOrEmpty(up.FileName))
            {
                string connStr =
                  ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
                MySqlConnection conn = new MySqlConnection(connStr);
                string sql = "update xs set 照片=@zp where 学号=@xh";

                MySqlCommand cmd = new MySqlCommand(sql, conn);
                MySqlParameter para = new MySqlParameter("@zp", MySqlDbType.Blob);
                para.Value = up.FileBytes;
                cmd.Parameters.Add(para);
                cmd.Parameters.AddWithValue("@xh", xh);

                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    conn.Close();
                }
            }
            else
            {
                Response.Write("没有能上传图片");
            }
 
        
        }
        /// <summary>
        /// The view is bound by hand, so each switch is applied here with ChangeMode, and Edit and
        /// cancel rebind so the new mode's fields get values. Insert and Edit are checked first;
        /// the cancel branch is reached only for another target mode, such as ReadOnly.
        /// </summary>
        protected void DetailsView1_ModeChanging(object sender, DetailsViewModeEventArgs e)
        {
            if (e.NewMode == DetailsViewMode.Insert)
            {
                DetailsView1.ChangeMode(DetailsViewMode.Insert);
            }
            else if (e.NewMode == DetailsViewMode.Edit)
            {
                DetailsView1.ChangeMode(DetailsViewMode.Edit);
                this.DetailsDataBind();
            }
            else if (e.CancelingEdit == true)//取消编辑学生信息时进入编辑处理
            {
                if (DetailsView1.CurrentMode == DetailsViewMode.Insert)
                {
                    DetailsView1.ChangeMode(DetailsViewMode.ReadOnly );
                    this.DetailsDataBind();
                }
                else if (DetailsView1.CurrentMode == DetailsViewMode.Edit)
                {
                    DetailsView1.ChangeMode(DetailsViewMode.ReadOnly);
                    this.DetailsDataBind();
                }
            }        
        }
        /// <summary>
        /// Deletes by xhlist's selected number rather than the view's key, running the statement
        /// through ExecuteReader and binding that reader to the view.
        /// </summary>
        protected void DetailsView1_ItemDeleting(object sender, DetailsViewDeleteEventArgs e)
        {
            string connStr =
            ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
            string sqlStr = "delete from xs where 学号=@xh";
            MySqlConnection conn = new MySqlConnection(connStr);

            try
            {
                conn.Open();
                MySqlCommand myComm = new MySqlCommand(sqlStr, conn);
                myComm.Parameters.AddWithValue("@xh", xhlist.SelectedValue);
                DetailsView1.DataSource = myComm.ExecuteReader();
                DetailsView1.DataBind();
                Response.Write("<script>alert('删除成功！')</script>");
            }
            catch
            {
                Response.Write("<script>alert('删除数据出错，请重新输入！')</script>");
            }
            finally
            {
                conn.Close();
                // Runs after closing, on success or failure, to reload the view for the same
                // selected number through DetailsDataBind.
                this.xhlist_DataBound(null, null);//调用学号列表下拉框，绑定学生信息
            }
        


        }
        /// <summary>
        /// The Controls[0] casts assume rows 0, 1, 2 and 6 are bound fields in edit/insert mode,
        /// where the first control is a TextBox. Row 4 uses a template holding TextBox1. Values are
        /// stored as typed; the view encodes them when it shows them.
        /// </summary>
        protected void DetailsView1_ItemInserting(object sender, DetailsViewInsertEventArgs e)
        {
            int xb =1;
            string xh = ((TextBox)DetailsView1.Rows[0].Cells[1].Controls[0]).Text;
            string xm = ((TextBox)DetailsView1.Rows[1].Cells[1].Controls[0]).Text;
            string zym = ((TextBox)DetailsView1.Rows[2].Cells[1].Controls[0]).Text;
            // Only the major is required here; an empty major stops before any database work.
            if (zym == string.Empty)
            {
                Response.Write("<script>alert('请输入专业')</script>");
                return;
            }
            // Checked stores 1 and unchecked 0, matching the 1 that IsSex and StrIsSex treat as
            // "男".
            CheckBox CheckBox1 = (CheckBox)DetailsView1.FindControl("CheckBox1");
            if (CheckBox1.Checked == true)
            {
                xb = 1;
            }
            else
            {
                xb = 0;
            }
            string csrq = ((TextBox)DetailsView1.Rows[4].Cells[1].FindControl("TextBox1")).Text;
            string beizhu = ((TextBox)DetailsView1.Rows[6].Cells[1].Controls[0]).Text;
            string connStr =
            ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
            // 总学分 and 照片 are not set by this insert.
            string insertSql ="INSERT INTO XS (学号,姓名,专业名,性别,出生日期,备注)" + " VALUES (@xh,@xm,@zym,@xb,@csrq,@beizhu)";
           MySqlConnection conn = new MySqlConnection(connStr);            
           MySqlCommand myComm = new MySqlCommand(insertSql, conn);//对应数据库表的字段（学号,姓名,专业名,性别,出生日期,总学分,备注,照片）
           myComm.Parameters.AddWithValue("@xh", xh);
           myComm.Parameters.AddWithValue("@xm", xm);
           myComm.Parameters.AddWithValue("@zym", zym);
           myComm.Parameters.AddWithValue("@xb", xb);
           myComm.Parameters.AddWithValue("@csrq", csrq);
           myComm.Parameters.AddWithValue("@beizhu", beizhu);
           try
           {
               conn.Open();
               myComm.ExecuteNonQuery();
               Response.Write("<script>alert('添加成功！')</script>");
           }
           catch
           {
               // Any failure, from opening or from the insert, is reported only by an alert, and
               // the view is not rebound here.
               Response.Write("<script>alert('插入学生信息出错，请重新插入！')</script>");
           }
           finally
           {
               conn.Close();
           }
           
        }
        /// <summary>
        /// The number box is made read-only, and the row to change comes from xhlist's selected
        /// number, so editing the number text never changes which row is updated.
        /// </summary>
        protected void DetailsView1_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
        {
            ((TextBox)DetailsView1.Rows[0].Cells[1].Controls[0]).ReadOnly = true;
            int xb =1;
            string xm = ((TextBox)DetailsView1.Rows[1].Cells[1].Controls[0]).Text;
            string zym = ((TextBox)DetailsView1.Rows[2].Cells[1].Controls[0]).Text;
            CheckBox CheckBox1 = (CheckBox)DetailsView1.FindControl("CheckBox1");
            if (CheckBox1.Checked == true)
            {
                xb = 1;

            }
            else
            {
                xb = 0;
            }
            string csrq = ((TextBox)DetailsView1.Rows[4].Cells[1].FindControl("TextBox1")).Text;
            string beizhu = ((TextBox)DetailsView1.Rows[6].Cells[1].Controls[0]).Text;
            string connStr =
          ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
           string updateSql = "update xs set 姓名=@xm,专业名=@zym,性别=@xb,出生日期=@csrq,备注=@beizhu" + " where 学号=@xh";
           MySqlConnection conn = new MySqlConnection(connStr);

           try
           {
               conn.Open();
               MySqlCommand myComm = new MySqlCommand(updateSql, conn);
               myComm.Parameters.AddWithValue("@xm", xm);
               myComm.Parameters.AddWithValue("@zym", zym);
               myComm.Parameters.AddWithValue("@xb", xb);
               myComm.Parameters.AddWithValue("@csrq", csrq);
               myComm.Parameters.AddWithValue("@beizhu", beizhu);
               myComm.Parameters.AddWithValue("@xh", xhlist.SelectedValue);
               myComm.ExecuteNonQuery();
               Response.Write("<script>alert('编辑成功')</script>");
               // Rebinds only after a successful update, so the view shows the stored values.
               this.DetailsDataBind();
           }
           catch
           {
               Response.Write("<script>alert('更新数据出错，请重新输入')</script>");
           }
           finally
           {
               conn.Close();
           }
        }         
        /// <summary>
        /// After xhlist binds, loads the student it selects first; the delete handler also calls
        /// this directly.
        /// </summary>
        protected void xhlist_DataBound(object sender, EventArgs e)
        {
            this.DetailsDataBind();
        
        }
        protected void xhlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DetailsDataBind();
        }
    }
}
