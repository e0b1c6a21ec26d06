using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace QLC.Tests
{
    /// <summary>
    /// Calls the running site at http://127.0.0.1:8080/QLC/ (redirects are not followed).
    /// </summary>
    public static class Site
    {
        public static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false })
        {
            BaseAddress = new System.Uri("http://127.0.0.1:8080/QLC/")
        };

        public static string Get(string url)
        {
            return Client.GetStringAsync(url).Result;
        }

        /// <summary>
        /// Calls a JSON web service method and returns its answer "d".
        /// </summary>
        public static string Call(string method, object args)
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
            HttpResponseMessage response = Client.PostAsync(method, new StringContent(json.Serialize(args), Encoding.UTF8, "application/json")).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            Xunit.Assert.True(response.IsSuccessStatusCode, body);
            return (string)json.Deserialize<Dictionary<string, object>>(body)["d"];
        }

        /// <summary>
        /// The page's hidden fields (view state, event validation) to post it back.
        /// </summary>
        public static Dictionary<string, string> HiddenFields(string html)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            return fields;
        }

        /// <summary>
        /// The options of a select, as value:text pairs.
        /// </summary>
        public static List<string> Options(string html, string id)
        {
            string select = Regex.Match(html, "<select[^>]*id=\"[^\"]*" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            List<string> options = new List<string>();
            foreach (Match m in Regex.Matches(select, "<option[^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>"))
            {
                options.Add(m.Groups[1].Value + ":" + System.Net.WebUtility.HtmlDecode(m.Groups[2].Value));
            }
            return options;
        }
    }
}
