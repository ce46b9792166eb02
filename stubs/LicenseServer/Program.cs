// Stand-in for the licence server (the PHP server under /License/ that License.API talks to).
// Licences live in memory; license.php and license2.php always refuse.
// Reached through the proxy setting: http_proxy=http://127.0.0.1:PORT
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace LicenseServer
{
    class Program
    {
        private static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8080";
            string downloadFolder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "download");
            string softsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "softs.json");
            var licenses = new JArray();
            int lastIndex = 0;

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://+:{port}/");
            listener.Start();
            Console.WriteLine("LicenseServer on port {0}, downloads from {1}", port, downloadFolder);
            while (true)
            {
                var context = listener.GetContext();
                var request = context.Request;
                var query = request.QueryString;
                Console.WriteLine(request.Url);
                int status = 200;
                string body = "0";
                byte[] file = null;
                string path = request.Url.AbsolutePath;
                switch (path)
                {
                    case "/License/php/softs.php":
                        body = File.ReadAllText(softsFile);
                        break;
                    case "/License/php/get.php":
                        body = new JArray(licenses.Where(l => (string)l["soft"] == query["soft"])).ToString();
                        break;
                    case "/License/php/registor.php":
                        if (JArray.Parse(File.ReadAllText(softsFile)).Any(s => (string)s["soft"] == query["soft"]))
                        {
                            licenses.Add(new JObject
                            {
                                ["mailaddress"] = query["mailaddress"],
                                ["password"] = Guid.NewGuid().ToString("N").Substring(0, 8),
                                ["pcid"] = "",
                                ["soft"] = query["soft"],
                                ["index"] = ++lastIndex
                            });
                            body = "1";
                        }
                        break;
                    case "/License/php/remove.php":
                        var removed = licenses.FirstOrDefault(l => (string)l["index"] == query["index"]);
                        if (removed != null && licenses.Remove(removed)) body = "1";
                        break;
                    case "/License/php/reset.php":
                        var reset = licenses.FirstOrDefault(l => (string)l["index"] == query["index"]);
                        if (reset != null)
                        {
                            reset["pcid"] = "";
                            body = "1";
                        }
                        break;
                    case "/License/php/license.php":
                    case "/License/php/license2.php":
                        body = "NG";
                        break;
                    case "/License/kiyaku.html":
                        context.Response.ContentType = "text/html; charset=utf-8";
                        body = "<html><body><h1>ソフトウェア使用許諾条項</h1><p>本ソフトウェアは許諾された利用者のみが使用できます．</p></body></html>";
                        break;
                    default:
                        string name = path.StartsWith("/License/download/") ? Path.GetFileName(path) : "";
                        if (name != "" && File.Exists(Path.Combine(downloadFolder, name)))
                        {
                            file = File.ReadAllBytes(Path.Combine(downloadFolder, name));
                        }
                        else
                        {
                            status = 404;
                            body = "Not Found";
                        }
                        break;
                }
                var bytes = file ?? Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
