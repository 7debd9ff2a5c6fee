/*
 * Looks up scores by student number. A known number lists each course with its name and score plus
 * the detail cells, while an unknown number renders no table cell at all.
 */
using Xunit;
using static xscj_sql.Tests.Browser;

namespace xscj_sql.Tests
{
    public class StuCJTests
    {
        [Fact]
        public void LookupShowsCoursesScoresAndDetails()
        {
            var b = new Browser();
            b.Get("StuCJ.aspx");
            b.Post(C + "TextBox1", "200101", C + "Button1", "查询");
            Assert.Matches(@"<td>101</td><td>高等数学</td><td>85</td>", b.Html);
            Assert.Matches(@"<td>103</td><td>数据库原理</td><td>78</td>", b.Html);
            Assert.Contains("<td>王小明</td>", b.Html);
            Assert.Contains("<td>48</td>", b.Html);
        }

        [Fact]
        public void UnknownStudentShowsNothing()
        {
            var b = new Browser();
            b.Get("StuCJ.aspx");
            b.Post(C + "TextBox1", "999999", C + "Button1", "查询");
            // Checking for any "<td>" covers both the score grid and the details.
            Assert.DoesNotContain("<td>", b.Html);
        }
    }
}
