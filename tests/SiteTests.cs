/*
 * Drives the running site over HTTP the way a browser fills in forms, keeping each reply and
 * posting its hidden inputs back with the next form. Tests save days on the detail page, search
 * them on the list page and export the result, then check status codes and markup. Save and Search
 * fetch their page fresh before posting, while the export posts straight from the search results.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Web0316.Tests
{
    /// <summary>
    /// Speaks HTTP to the site that run.sh serves. Each test takes days of its own in the 20th
    /// century, away from today's rows and from the other tests'.
    /// </summary>
    public class SiteTests
    {
        const string Site = "http://127.0.0.1:8080/";
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        /// <summary>
        /// Next(3600) times 10 gives a start 0 to 35990 days after 1900-01-01 in steps of ten, so
        /// Date(0) to Date(2) stay inside this instance's ten-day block.
        /// </summary>
        readonly DateTime day = new DateTime(1900, 1, 1).AddDays(Random.Shared.Next(3600) * 10);
        string page = "";

        string Date(int days) => day.AddDays(days).ToString("yyyy-MM-dd");

        // Posts the fields with the hidden fields of the page last read, as a browser does.
        async Task<HttpResponseMessage> Post(string url, params string[] fields)
        {
            // Only inputs written with name, id and value in that order match; values are decoded
            // because the page holds them attribute-encoded.
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Fields come as name-then-value pairs and override any hidden field of the same name.
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            var response = await client.PostAsync(Site + url, new FormUrlEncodedContent(form));
            // Keeping the reply in page lets the next Post reuse its hidden fields.
            page = await response.Content.ReadAsStringAsync();
            return response;
        }

        async Task<HttpResponseMessage> Open(string url, params string[] fields)
        {
            page = await client.GetStringAsync(Site + url);
            return await Post(url, fields);
        }

        Task<HttpResponseMessage> Save(string date, string m1) =>
            Open("Detail.aspx", "txtDate", date, "txt1M", m1, "txt3M", "2.5", "txt6M", "2.75", "txt12M", "3", "butSave", "保存");

        Task<HttpResponseMessage> Search(string begin, string end, string button = "btnSearch", string text = "查询") =>
            Open("Web1.aspx", "txtBeginDate", begin, "txtEndDate", end, button, text);

        [Fact]
        public async Task DetailSavesADayAndABlankBoxSavesNothing()
        {
            Assert.Equal(HttpStatusCode.OK, (await Save(Date(0), "1.125")).StatusCode);
            Assert.Contains("save();", page);

            var blank = await Open("Detail.aspx", "txtDate", Date(1), "txt1M", "1.5", "txt3M", "", "txt6M", "2", "txt12M", "3", "butSave", "保存");
            // An empty 3M box must fail with a server error and leave Date(1) unsaved, which the
            // search below checks.
            Assert.Equal(HttpStatusCode.InternalServerError, blank.StatusCode);

            await Search(Date(0), Date(1));
            Assert.Contains(day.ToString("MM/dd/yyyy"), page);
            Assert.Contains("1.125%", page);
            Assert.DoesNotContain(day.AddDays(1).ToString("MM/dd/yyyy"), page);
        }

        [Fact]
        public async Task SearchListsOnlyTheRangesDaysAndRefusesAMalformedDate()
        {
            await Save(Date(0), "1.21");
            await Save(Date(1), "1.22");
            await Save(Date(2), "1.23");

            Assert.Equal(HttpStatusCode.OK, (await Search(Date(0), Date(1))).StatusCode);
            Assert.Contains("1.21%", page);
            Assert.Contains("1.22%", page);
            Assert.DoesNotContain("1.23%", page);

            // Month 13 cannot be parsed, so the search must fail instead of listing rows.
            Assert.Equal(HttpStatusCode.InternalServerError, (await Search("2001-13-45", Date(1))).StatusCode);
        }

        [Fact]
        public async Task ExportSendsTheSearchedRangeAsShiborXls()
        {
            await Save(Date(0), "1.31");
            await Save(Date(1), "1.32");
            await Search(Date(0), Date(1));

            // Only the button and the search page's hidden fields are sent; the date boxes are not
            // resent.
            var export = await Post("Web1.aspx", "btnExport", "导出");
            Assert.Equal("application/vnd.ms-excel", export.Content.Headers.ContentType?.MediaType);
            Assert.Contains("Shibor.xls", export.Content.Headers.ContentDisposition?.ToString());
            Assert.Contains("创建时间", page);
            Assert.Contains("利率值", page);
            Assert.Contains("1.31%", page);
            Assert.Contains("1.32%", page);
            Assert.DoesNotContain("<form", page);

            await Search("1800-01-01", "1800-12-31");
            await Post("Web1.aspx", "btnExport", "导出");
            // A range in 1800 has no rows, and the exported table has no columns either, so only
            // an empty header row appears.
            Assert.Contains("<table border=\"1\"><tr></tr></table>", page);
        }
    }
}
