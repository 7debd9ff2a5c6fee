/*
 * Exercises the student maintenance page. Insert opens a blank details form and posts the
 * new-student fields, finding them through their title attributes. ChooseStudent reaches an
 * existing student by choosing the major and then the number in two auto-postbacks. The edit tests
 * keep one Browser so the details view stays in edit mode between posts, and results are read back
 * through a fresh ChooseStudent or through other pages.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static xscj_sql.Tests.Browser;

namespace xscj_sql.Tests
{
    /// <summary>每个测试在专业“数学”下新增自己的学生，不改动示例数据。</summary>
    public class StuUpdateTests
    {
        const string D = C + "DetailsView1$";

        /// <summary>
        /// Input names are found by their title attribute, so the generated box name need not be
        /// known; a missing title gives "".
        /// </summary>
        static string Box(Browser b, string title) => Regex.Match(b.Html, "name=\"([^\"]*)\" title=\"" + title + "\"").Groups[1].Value;

        static Browser Insert(string xh, string name, string major)
        {
            var b = new Browser();
            b.Get("StuUpdate.aspx");
            b.ClickLink("新建");
            // ClickLink reads the insert link from the page that "新建" returned, so the two clicks
            // must happen in this order.
            b.ClickLink("插入", Box(b, "学号"), xh, Box(b, "姓名"), name, Box(b, "专业名"), major, D + "TextBox1", "2003-05-06");
            return b;
        }

        static Browser ChooseStudent(string xh)
        {
            var b = new Browser();
            b.Get("StuUpdate.aspx");
            b.Choose("zymlist", "数学");
            b.Choose("xhlist", xh);
            return b;
        }

        [Fact]
        public void InsertNeedsMajor()
        {
            // The ampersand in the name must come back HTML-encoded in the details.
            Assert.Contains("alert('添加成功！')", Insert("200301", "测试&甲", "数学").Html);
            var b = ChooseStudent("200301");
            Assert.Contains("<td>姓名</td><td>测试&amp;甲</td>", b.Html);
            Assert.Contains("<td>出生日期</td><td>2003-05-06</td>", b.Html);

            Assert.Contains("alert('请输入专业')", Insert("200306", "无专业", "").Html);
            b.Get("StuCJ.aspx");
            b.Post(C + "TextBox1", "200306", C + "Button1", "查询");
            Assert.DoesNotContain("<td>", b.Html);
        }

        [Fact]
        public void EditWithCalendarThenUpdate()
        {
            Insert("200302", "测试乙", "数学");
            var b = ChooseStudent("200302");
            b.ClickLink("编辑");
            b.Post(Box(b, "姓名"), "测试丙", D + "CheckBox1", "on", D + "Button2", "选择日期");
            // Finds the calendar link whose text is 15. Its second argument is a day count, which
            // the test later adds to its base date to get the stored birth date.
            var day = Regex.Match(b.Html, @"__doPostBack\('([^']*Calendar1)','(\d+)'\)[^>]*>15</a>");
            b.Post("__EVENTTARGET", day.Groups[1].Value, "__EVENTARGUMENT", day.Groups[2].Value);
            Assert.Contains("alert('编辑成功')", b.ClickLink("更新"));
            Assert.Contains("value=\"测试丙\"", b.Html);

            b = ChooseStudent("200302");
            Assert.Contains("<td>姓名</td><td>测试丙</td>", b.Html);
            Assert.Contains("<td>性别</td><td>男</td>", b.Html);
            var date = new DateTime(2000, 1, 1).AddDays(int.Parse(day.Groups[2].Value));
            Assert.Contains("<td>出生日期</td><td>" + date.ToString("yyyy-MM-dd") + "</td>", b.Html);
        }

        [Fact]
        public void DeleteRemovesStudentFromList()
        {
            Insert("200303", "测试丁", "数学");
            Insert("200304", "测试戊", "数学");
            Assert.Contains("alert('删除成功！')", ChooseStudent("200303").ClickLink("删除"));
            var b = ChooseStudent("200304");
            Assert.DoesNotContain("200303", b.Options(C + "xhlist"));
            Assert.Contains("200304", b.Options(C + "xhlist"));
        }

        [Fact]
        public void UploadPhotoInEditMode()
        {
            Insert("200305", "测试己", "数学");
            var b = ChooseStudent("200305");
            b.ClickLink("编辑");
            var photo = Convert.FromHexString("47494638396101000100800000000000FFFFFF21F90401000000002C00000000010001000002024C01003B");
            b.PostTo(null, (D + "EditUpload", photo), D + "uploadBtn", "上传");
            // The second post carries no file, so the page reports that nothing was uploaded. The
            // later fetch shows this post left the first upload in place.
            b.Post(D + "uploadBtn", "上传");
            Assert.Contains("没有能上传图片", b.Html);
            b.Get("ShowPic.aspx?id=200305");
            Assert.Equal(photo, b.Bytes);
        }
    }
}
