/*
 * Acts as a small browser for the page tests. Each request replaces Url, Html, ContentType and
 * Bytes with the latest response, and every post rebuilds the form from that stored Html, so a Get
 * must come before any Post on the same instance. Fields gathers what a browser would submit, and
 * PostTo lays the caller's pairs over it and sends it to the form action. Choose and ClickLink
 * wrap PostTo to reproduce auto-postback lists and __doPostBack links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace xscj_sql.Tests
{
    /// <summary>
    /// 像浏览器一样取页面并回发表单：所有隐藏字段、每个下拉框的选中项、文本框、选中的复选框和单选按钮，
    /// 再加上测试给的字段（__EVENTTARGET、按钮名等）。
    /// </summary>
    public class Browser
    {
        public const string C = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// The cookie container keeps session cookies across the requests of one instance, while
        /// separate instances each have their own.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        public string Url, Html, ContentType;
        public byte[] Bytes;

        public string Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, url));

        /// <summary>pairs 依次为字段名和值；file 不为空时以 multipart 发送，file.Item1 是上传控件名。</summary>
        public string PostTo(string url, (string, byte[]) file, params string[] pairs)
        {
            var fields = Fields();
            // Pairs are read two at a time and replace any collected field of the same name; an
            // odd count throws on the last index.
            for (int i = 0; i < pairs.Length; i += 2)
                fields[pairs[i]] = pairs[i + 1];
            HttpContent content = new FormUrlEncodedContent(fields);
            // The default tuple has a null name, so plain posts stay URL-encoded.
            if (file.Item1 != null)
            {
                var multipart = new MultipartFormDataContent();
                foreach (var f in fields) multipart.Add(new StringContent(f.Value), f.Key);
                multipart.Add(new ByteArrayContent(file.Item2), file.Item1, "photo.gif");
                content = multipart;
            }
            // When no url is given, the form's action is used, HTML-decoded and resolved against
            // the current Url.
            url ??= WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Url), url)) { Content = content });
        }

        public string Post(params string[] pairs) => PostTo(null, default, pairs);

        /// <summary>在自动回发的下拉框 list 中选 value。</summary>
        public string Choose(string list, string value) => Post("__EVENTTARGET", C + list, C + list, value);

        /// <summary>点击文字为 text 的回发链接（__doPostBack），同时提交 pairs。</summary>
        public string ClickLink(string text, params string[] pairs)
        {
            var m = Regex.Match(Html, @"__doPostBack\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\)"">" + text + "</a>");
            Assert.True(m.Success, text);
            // The event fields come after the caller's pairs, so they win over any pair with the
            // same name.
            return Post(pairs.Concat(new[] { "__EVENTTARGET", m.Groups[1].Value, "__EVENTARGUMENT", m.Groups[2].Value }).ToArray());
        }

        public string Title => Regex.Match(Html, @"<title>\s*([^<]*?)\s*</title>").Groups[1].Value;

        /// <summary>表单里按钮以外的字段，如浏览器提交时所带。</summary>
        Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input([^>]*)>"))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                // Buttons are left out so that only the button a test names gets submitted. A
                // checkbox or radio counts as checked when "checked" appears anywhere in its tag.
                if (name != null && (type == "hidden" || type == "text" ||
                    (type == "checkbox" || type == "radio") && m.Value.Contains("checked")))
                    fields[name] = Attr(m.Value, "value") ?? (type == "text" ? "" : "on");
            }
            foreach (Match m in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(m.Groups[2].Value, "<option[^>]*>").Select(o => o.Value).ToList();
                // When no option is selected, the first option is submitted, and a list with no
                // options is skipped.
                var chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
                if (chosen != null) fields[Attr(m.Value, "name")] = Attr(chosen, "value");
            }
            return fields;
        }

        /// <summary>网格中各行的学号（紧跟在选择链接之后的单元格）。</summary>
        public List<string> GridIds => Regex.Matches(Html, @"</a></td><td>(\d{6})</td>").Select(m => m.Groups[1].Value).ToList();

        /// <summary>下拉框的选项值。</summary>
        public List<string> Options(string name) =>
            Regex.Match(Html, "<select[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline)
                .Groups[1].Value.Split("<option").Skip(1).Select(o => Attr("<" + o, "value")).ToList();

        static string Attr(string tag, string name)
        {
            // Only double-quoted attributes with whitespace before them are found, and a missing
            // one gives null.
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        string Send(HttpRequestMessage request)
        {
            var response = client.Send(request);
            // The response's request URI reflects any redirect the handler followed, so Url names
            // the page actually shown.
            Url = response.RequestMessage.RequestUri.ToString();
            ContentType = response.Content.Headers.ContentType?.ToString();
            // The body is read before the status check so that a failing assert shows it. It is
            // decoded as UTF-8 even when the content is binary.
            Bytes = response.Content.ReadAsByteArrayAsync().Result;
            Html = System.Text.Encoding.UTF8.GetString(Bytes);
            Assert.True(response.IsSuccessStatusCode, Html);
            return Html;
        }
    }
}
