/*
 * Searches student records by a name fragment and a major, then pages and selects grid rows.
 * Search starts a fresh session each time, so no earlier filter carries over. ShowPic is fetched
 * directly to check the stored photo bytes and the fallback message.
 */
using Xunit;
using static xscj_sql.Tests.Browser;

namespace xscj_sql.Tests
{
    public class StuInfoTests
    {
        const string Grid = C + "GridView1";

        static Browser Search(string name, string major)
        {
            var b = new Browser();
            b.Get("StuInfo.aspx");
            b.Post(C + "TextBox2", name, C + "DropDownList1", major, C + "Button1", "查询");
            return b;
        }

        [Fact]
        public void SearchByPartOfNameOrByMajor()
        {
            // "所有专业" is the unfiltered choice, so only the name fragment narrows the result.
            Assert.Equal(new[] { "200101", "200103", "200201" }, Search("王", "所有专业").GridIds);
            Assert.Equal(new[] { "200201", "200202" }, Search("", "电子信息").GridIds);
        }

        [Fact]
        public void PageTwoAndSelectKeepTheFilter()
        {
            var b = Search("", "计算机");
            b.Post("__EVENTTARGET", Grid, "__EVENTARGUMENT", "Page$2");
            Assert.Equal(new[] { "200106", "200107" }, b.GridIds);
            // Select$1 on page two is that page's second row, 200107. The details and photo link
            // therefore name that student, while the grid keeps the major filter and the page.
            b.Post("__EVENTTARGET", Grid, "__EVENTARGUMENT", "Select$1");
            Assert.Equal(new[] { "200106", "200107" }, b.GridIds);
            Assert.Contains("<td>姓名</td><td>孙悦</td>", b.Html);
            Assert.Contains("<td>性别</td><td>女</td>", b.Html);
            Assert.Contains("src=\"ShowPic.aspx?id=200107\"", b.Html);
            b.Post("__EVENTTARGET", Grid, "__EVENTARGUMENT", "Select$0");
            Assert.Contains("<td>性别</td><td>男</td>", b.Html);
        }

        [Fact]
        public void ShowPicSendsStoredPhotoOrMessage()
        {
            var b = new Browser();
            b.Get("ShowPic.aspx?id=200101");
            Assert.Equal("application/octet-stream", b.ContentType);
            Assert.Equal("47494638396101000100800000000000FFFFFF21F90401000000002C00000000010001000002024401003B",
                System.Convert.ToHexString(b.Bytes));
            b.Get("ShowPic.aspx?id=200102");
            Assert.Contains("没有可以显示的照片。", b.Html);
            // A student without a photo and a request with no id both give the same message.
            b.Get("ShowPic.aspx");
            Assert.Contains("没有可以显示的照片。", b.Html);
        }
    }
}
