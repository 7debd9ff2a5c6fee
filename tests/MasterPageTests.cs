/*
 * Posting an image button's .x and .y coordinates from the score query page to each target page
 * must land on that page, with its own title and an HTML UTF-8 content type.
 */
using Xunit;

namespace xscj_sql.Tests
{
    public class MasterPageTests
    {
        [Theory]
        [InlineData("ImageButton1", "StuInfo.aspx", "学生信息查询")]
        [InlineData("ImageButton2", "StuUpdate.aspx", "学生信息更新！")]
        [InlineData("ImageButton3", "AddScore.aspx", "学生成绩添加")]
        [InlineData("ImageButton4", "StuCJ.aspx", "学生成绩查询")]
        public void ImageButtonPostsToItsPage(string button, string page, string title)
        {
            var b = new Browser();
            b.Get("StuCJ.aspx");
            // Posting straight to the target page replaces the form action.
            b.PostTo(page, default, "ctl00$" + button + ".x", "3", "ctl00$" + button + ".y", "3");
            Assert.EndsWith(page, b.Url);
            Assert.Equal(title, b.Title);
            Assert.Equal("text/html; charset=utf-8", b.ContentType);
        }
    }
}
