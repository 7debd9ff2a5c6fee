/*
 * Streams a student's stored photo: on the first request CheckParameter looks up the 照片 column of
 * the xs row whose 学号 matches the id query value, and the bytes are written as
 * application/octet-stream before the response is ended. When no data comes back, a plain text
 * message is written instead.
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
    public partial class ShowPic : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "查看学生图片";
            byte[] picData;
            // A postback skips the lookup and renders the page as usual.
            if (!this.Page.IsPostBack)
            {   //接收GridView中行的“ID”数字，获取对应的照片数据
                string id = Request.QueryString["id"];
                bool ret = this.CheckParameter(id,out picData);
                if (!ret)
                {
                    Response.Write("没有可以显示的照片。");
                }
                else
                {
                    Response.ContentType = "application/octet-stream";
                    Response.BinaryWrite(picData);
                    // Ending the response keeps page markup from being appended after the image
                    // bytes.
                    Response.End();
                }
            }
        }
        /// <summary>
        /// Returns false with picData null for a null or empty id, no matching row (ExecuteScalar
        /// gives null) or a NULL column; open or query errors propagate after the connection
        /// closes.
        /// </summary>
        private bool CheckParameter(string id, out byte[] picData)
        {
            picData = null;
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }

            string connStr =
               ConfigurationManager.ConnectionStrings["xscjConnectionString"].ConnectionString;
            MySqlConnection conn = new MySqlConnection(connStr);
            string sqlStr = "select 照片 from xs where 学号=@id";
            MySqlCommand cmd = new MySqlCommand(sqlStr, conn);
            cmd.Parameters.AddWithValue("@id", id);

            try
            {
                conn.Open();
                object obj = cmd.ExecuteScalar();

                if (Convert.IsDBNull(obj) || obj == null)
                {
                    return false;
                }

                picData = (byte[])obj;
                return true;
            }
            finally
            {
                conn.Close();
            } 
        
        
        }
    }
}
