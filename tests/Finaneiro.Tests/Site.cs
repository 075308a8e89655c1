/*
 * Starts the web site with start.sh from a temporary copy of src and polls until a page answers.
 * It then lets tests send GETs and form postbacks and read the answers as Page records. Sql runs
 * statements against the copy's database file, so tests can seed rows and check results. Page
 * pulls grid cells, input values and span texts out of the HTML with regular expressions. xUnit
 * builds one Site for the "site" collection and disposes it afterwards, which kills the server and
 * deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Finaneiro.Tests
{
    /// The site started as the README does (start.sh), from a copy of src/ with a fresh database, on free ports.
    public sealed class Site : IDisposable
    {
        private readonly Process server;
        /// <summary>
        /// Redirects are not followed, so a redirect shows up in Page.Status and Location. No
        /// cookies are kept, so no session carries over between requests.
        /// </summary>
        private readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { Timeout = TimeSpan.FromMinutes(3) };
        /// <summary>
        /// A new GUID gives each Site its own directory, so parallel runs do not share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "finaneiro-" + Guid.NewGuid().ToString("N"));
        public readonly string BaseUrl;

        public Site()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "src"), "*", SearchOption.AllDirectories))
            {
                string relative = Path.GetRelativePath(Path.Combine(root, "src"), file);
                // Database files are not copied, so the copy has no .db file when the server
                // starts.
                if (relative.StartsWith("obj") || relative.EndsWith(".db")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, relative)));
                File.Copy(file, Path.Combine(dir, relative));
            }
            var start = new ProcessStartInfo("bash", Path.Combine(root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
            start.Environment["SITE_DIR"] = dir;
            start.Environment["PORT"] = FreePort().ToString();
            start.Environment["FASTCGI_PORT"] = FreePort().ToString();
            BaseUrl = "http://127.0.0.1:" + start.Environment["PORT"];
            server = Process.Start(start);
            // Both pipes are read in the background and the lines are thrown away. Otherwise the
            // redirected output could fill up and stall the server.
            server.OutputDataReceived += (s, e) => { };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // The loop polls every 500 ms. Connection errors are ignored while the server comes
            // up, and the constructor throws once three minutes pass or the process exits.
            for (var deadline = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
            {
                try { if (Get("/Finaneiro/ListaDeGruposPage.aspx").Status == HttpStatusCode.OK) break; }
                catch (HttpRequestException) { }
                if (DateTime.Now > deadline || server.HasExited) throw new InvalidOperationException("the site did not start");
            }
        }

        private static int FreePort()
        {
            // Port 0 makes the OS pick a free port. The listener is stopped at once so the server
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// Runs SQL on the site's database with the sqlite3 shell; returns what it prints.
        public string Sql(string sql)
        {
            // ".timeout 10000" makes sqlite3 wait up to 10 s for a lock the running site may hold.
            // Both streams are read to the end before WaitForExit.
            var run = Process.Start(new ProcessStartInfo("sqlite3", new[] { "-cmd", ".timeout 10000", Path.Combine(dir, "App_Data", "finaneiro.db"), sql }) { RedirectStandardOutput = true, RedirectStandardError = true });
            string output = run.StandardOutput.ReadToEnd(), error = run.StandardError.ReadToEnd();
            run.WaitForExit();
            // A non-zero exit fails the test with sqlite3's error text as the message.
            Assert.True(run.ExitCode == 0, error);
            // Rows print one per line, so selecting ids 1 and 3 returns "1\n3".
            return output.Trim();
        }

        public Page Get(string path, bool referer = true)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, BaseUrl + path);
            if (referer) request.Headers.Referrer = new Uri(BaseUrl + "/");
            return Send(request);
        }

        /// Posts the page's form back as a browser does: its fields, then __EVENTTARGET/__EVENTARGUMENT and the given values.
        public Page PostBack(Page page, string target, string argument, params (string Name, string Value)[] values)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page.Html, "<input [^>]*>"))
            {
                string name = Attribute(input.Value, "name"), type = Attribute(input.Value, "type");
                // An input with no value attribute is sent as "".
                if (name != null && type != "submit" && type != "button") fields[name] = Attribute(input.Value, "value") ?? "";
            }
            foreach (Match select in Regex.Matches(page.Html, "<select [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
                fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = Attribute(Regex.Match(select.Groups[2].Value, "<option [^>]*selected[^>]*>").Value, "value") ?? "";
            fields["__EVENTTARGET"] = target;
            fields["__EVENTARGUMENT"] = argument;
            // Values passed by the caller go in last, so they override fields read from the page.
            foreach (var (name, value) in values) fields[name] = value;
            string action = Attribute(Regex.Match(page.Html, "<form [^>]*>").Value, "action");
            // The form's action is resolved against the page URL, so a relative action stays on
            // the same site.
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(page.Url), action)) { Content = new FormUrlEncodedContent(fields) };
            request.Headers.Referrer = new Uri(page.Url);
            return Send(request);
        }

        private static string Attribute(string tag, string name)
        {
            // Only double-quoted attributes preceded by whitespace match, and the result is
            // HTML-decoded. It returns null when the attribute is absent.
            Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        private Page Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = http.Send(request);
            // The body is read whatever the status code, so error pages can be inspected too.
            string html = response.Content.ReadAsStringAsync().Result;
            return new Page(request.RequestUri.ToString(), response.StatusCode, response.Headers.Location?.ToString(), html);
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree that start.sh launched. Waiting for it to
            // exit comes before the directory is deleted.
            server.Kill(true);
            server.WaitForExit();
            Directory.Delete(dir, true);
        }
    }

    public record Page(string Url, HttpStatusCode Status, string Location, string Html)
    {
        /// The cell texts of the data rows of a grid (rows holding a postback link or an editor).
        public List<string[]> Rows(string grid) => Regex.Matches(Regex.Match(Html, "<table id=\"" + grid + "_MasterTableView\".*?</table>", RegexOptions.Singleline).Value, "<tr>(.*?)</tr>", RegexOptions.Singleline)
            .Select(r => Regex.Matches(r.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray())
            .Where(cells => cells.Length > 1).ToList();

        /// <summary>
        /// This returns "" when no input with that id or value is found.
        /// </summary>
        public string Value(string id) => WebUtility.HtmlDecode(Regex.Match(Regex.Match(Html, "<input [^>]*id=\"" + id + "\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value);

        /// <summary>
        /// Unlike Rows, inner tags are kept and not stripped.
        /// </summary>
        public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Html, "<span id=\"" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);
    }

    /// <summary>
    /// This binds the name "site" to one shared Site fixture.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
