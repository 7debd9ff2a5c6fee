/*
 * Drives the score-entry page through Browser. Open picks the major and the course with two
 * auto-postbacks. Send fills one grid row's score box and radio choice, then posts that row's
 * select command. Score reads a student's box value back out of the returned HTML. Reopen switches
 * the course away and back so the grid is rebound from stored data, which tells saved scores apart
 * from values only echoed in the post.
 */
using System.Text.RegularExpressions;
using Xunit;
using static xscj_sql.Tests.Browser;

namespace xscj_sql.Tests
{
    /// <summary>计算机专业第一页：第 1 行 200102，第 3 行 200104，第 4 行 200105；课程 103 的示例成绩只有 200101 的。</summary>
    public class AddScoreTests
    {
        static Browser Open(string course)
        {
            var b = new Browser();
            b.Get("AddScore.aspx");
            b.Choose("DropDownList1", "计算机");
            b.Choose("DropDownList2", course);
            return b;
        }

        static string Send(Browser b, int row, string score, string choice = "保存")
        {
            // Row controls are numbered from ctl02, so row 3 gives
            // "ctl00$ContentPlaceHolder1$GridView1$ctl05$". That same prefix names the row's text
            // box and its radio list.
            string r = C + "GridView1$ctl0" + (row + 2) + "$";
            return b.Post(r + "TextBox1", score, r + "RadioButtonList1", choice, "__EVENTTARGET", C + "GridView1", "__EVENTARGUMENT", "Select$" + row);
        }

        /// <summary>
        /// The value group is optional, so an input without a value attribute gives "", and so does
        /// a missing row.
        /// </summary>
        static string Score(Browser b, string xh) =>
            Regex.Match(b.Html, "<td>" + xh + @"</td><td>[^<]*</td><td>\s*<input type=""text"" (?:value=""(\d*)"" )?").Groups[1].Value;

        static Browser Reopen(Browser b)
        {
            // Course 102 is only a stop on the way, and the page always ends on course 103
            // whatever course it showed before.
            b.Choose("DropDownList2", "102");
            b.Choose("DropDownList2", "103");
            return b;
        }

        [Fact]
        public void SavedScoreStaysAfterCourseSwitch()
        {
            var b = Open("103");
            Assert.Contains("alert('保存成功！')", Send(b, 3, "81"));
            Assert.Equal("81", Score(b, "200104"));
            Assert.Equal("81", Score(Reopen(b), "200104"));
        }

        [Fact]
        public void DeleteEmptiesBox()
        {
            var b = Open("103");
            Send(b, 4, "70");
            Assert.Equal("70", Score(b, "200105"));
            Assert.Contains("alert('删除成功！')", Send(b, 4, "70", "删除"));
            Assert.Equal("", Score(b, "200105"));
            Assert.Equal("", Score(Reopen(b), "200105"));
        }

        [Fact]
        public void WrongScoresAlertAndChangeNothing()
        {
            var b = Open("103");
            // A valid score is stored first, so the last check shows that the three rejected posts
            // left it unchanged.
            Send(b, 1, "60");
            Assert.Contains("alert('请输入成绩！')", Send(b, 1, ""));
            Assert.Contains("alert('请输入0到100之间的数')", Send(b, 1, "150"));
            Assert.Contains("alert('请输入0到100之间的数')", Send(b, 1, "8a"));
            Assert.Equal("60", Score(Reopen(b), "200102"));
        }

        [Fact]
        public void PageTwoShowsScores()
        {
            var b = Open("101");
            b.Post("__EVENTTARGET", C + "GridView1", "__EVENTARGUMENT", "Page$2");
            Assert.Equal("73", Score(b, "200107"));
        }
    }
}
