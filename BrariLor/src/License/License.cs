/*
 * Static client for a license web service. Each method fills one of the API.URL templates with
 * string.Format, fetches it with a WebClient and reads the text reply. The reply is read as a JSON
 * list of Soft or License records, as the literal "1" for registration, removal and reset, or as a
 * number that must combine with a random token to a multiple of 1024. The authentication calls
 * send the C: volume serial number as the PC id. VersionCheck compares against the Softs list, and
 * UpdateSoft starts AutoUpdate.exe with this process id so the caller can then exit.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;

namespace BrariLor.License
{
    public static class API
    {
        /// <summary>
        /// Format templates filled by position, so the argument order in each string.Format call
        /// below must match the {n} order in these strings.
        /// </summary>
        public static class URL
        {
            public static readonly string Softs = "http://license-server.example/License/php/softs.php";
            public static readonly string Get = "http://license-server.example/License/php/get.php?soft={0}";
            public static readonly string Remove = "http://license-server.example/License/php/remove.php?index={0}";
            public static readonly string Registor = "http://license-server.example/License/php/registor.php?mailaddress={0}&soft={1}";
            public static readonly string Reset = "http://license-server.example/License/php/reset.php?index={0}";
            /// <summary>
            /// License and License2 take the same five arguments in the same order; Authentication
            /// uses License and Authentication2 uses License2.
            /// </summary>
            public static readonly string License = "http://license-server.example/License/php/license.php?token={0}&mailaddress={1}&password={2}&pcid={3}&soft={4}";
            public static readonly string License2 = "http://license-server.example/License/php/license2.php?token={0}&mailaddress={1}&password={2}&pcid={3}&soft={4}";
            /// <summary>
            /// Base folder passed as-is to AutoUpdate.exe as its second argument; it is never
            /// formatted.
            /// </summary>
            public static readonly string Download = "http://license-server.example/License/download/";
        }

        public static List<Soft> Softs()
        {
            var wc = new WebClient();
            var str = wc.DownloadString(URL.Softs);
            // The reply must be a JSON array of Soft objects; network or parse errors reach the
            // caller.
            return JsonConvert.DeserializeObject<List<Soft>>(str);
        }

        public static List<License> Licenses(string soft)
        {
            try
            {
                var wc = new WebClient();
                string str = wc.DownloadString(string.Format(URL.Get, soft));
                return JsonConvert.DeserializeObject<List<License>>(str);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static bool Registor(string mailaddress, string soft)
        {
            var wc = new WebClient();
            string str = wc.DownloadString(string.Format(URL.Registor, mailaddress, soft));
            // Only a reply of exactly "1" counts as success; any other text, even "1" with
            // trailing whitespace, gives false.
            return str == "1";
        }
        public static bool Remove(int index)
        {
            var wc = new WebClient();
            string str = wc.DownloadString(string.Format(URL.Remove, index));
            return str == "1";
        }

        public static bool Reset(int index)
        {
            var wc = new WebClient();
            string str = wc.DownloadString(string.Format(URL.Reset, index));
            return str == "1";
        }

        public static bool Authentication(string id, string password,string soft)
        {
            var r = new Random();
            // Random value from 1 to 9999 that the server's number must complement to a multiple
            // of 1024.
            int token = r.Next(1, 10000);
            var url = string.Format(URL.License, token, id, password, GetPCID(), soft);
            var wc = new WebClient();
            // The download sits outside the try, so network errors reach the caller instead of
            // returning false.
            var result = wc.DownloadString(url);
            try
            {
                //結果を得る(Noを1024で割った余り)
                var regex = new Regex("[0-9]+");
                // Takes the first run of digits in the reply; with no digits the value is empty,
                // int.Parse throws and the catch returns false, as it also does for a number too
                // large for int.
                var N = int.Parse(regex.Match(result).Value);
                // Example: token 300 passes only with N of 724, 1748 and so on, since 300 + 724 =
                // 1024.
                return (token + N) % 1024 == 0;
            }
            catch
            {
                return false;
            }

        }


        public static bool Authentication2(string id, string password, string soft,out DateTime firstAccessDateTime)
        {
            //認証と同時に初回認証日時を返す
            var r = new Random();
            // If no date is parsed, this value stays in place; a caller adding a non-negative
            // trial length to it will not see the trial as expired.
            firstAccessDateTime = DateTime.Now.AddYears(2);//もしうまく初回認証日時が取れなかったらとりあえず2年後に設定しておく
            int token = r.Next(1, 10000);
            var url = string.Format(URL.License2, token, id, password, GetPCID(), soft);
            var wc = new WebClient();
            var result = wc.DownloadString(url);
            try
            {
                //初回認証日時の取得
                var regex = new System.Text.RegularExpressions.Regex(@"(?<year>[0-9]*)-(?<month>[0-9]*)-(?<day>[0-9]*) (?<hour>[0-9]*):(?<minutes>[0-9]*):(?<seconds>[0-9]*)");
                // Each group uses [0-9]*, so a group can match empty; int.Parse then throws and
                // the method returns false.
                var m = regex.Match(result);
                if (m.Success)
                {
                    var year = int.Parse(m.Groups["year"].Value);
                    var month = int.Parse(m.Groups["month"].Value);
                    var day = int.Parse(m.Groups["day"].Value);
                    var hour = int.Parse(m.Groups["hour"].Value);
                    var minutes = int.Parse(m.Groups["minutes"].Value);
                    var seconds = int.Parse(m.Groups["seconds"].Value);
                    // An out-of-range field such as month 13 throws here, which also returns
                    // false, and the out value keeps its default.
                    firstAccessDateTime = new DateTime(year, month, day, hour, minutes, seconds);
                }

                //結果を得る(Noを1024で割った余り)
                var regex2 = new Regex("[0-9]+");
                // Match returns the earliest digit run in the whole reply, so the reply must put
                // the result number before the date text.
                var N= int.Parse(regex2.Match(result).Value);
                return (token + N) % 1024 == 0;
            }
            catch
            {
                return false;
            }

        }

        public static bool VersionCheck(string soft,string currentVersion)
        {
            // Downloads the full list on every call; errors from Softs reach the caller.
            var softs = Softs();
            foreach(var s in softs)
            {
                // Both name and version must match exactly and case-sensitively; an empty list or
                // no match returns false, which callers treat as needing an update.
                if (s.soft == soft && s.version == currentVersion) return true;
            }
            return false;
        }

        public static void UpdateSoft(string soft)
        {
            int PID = System.Diagnostics.Process.GetCurrentProcess().Id;
            // Starts AutoUpdate.exe from the working directory with three space-separated
            // arguments: this process id, the download base URL and the soft name; a soft name
            // containing spaces would split into more arguments.
            System.Diagnostics.Process.Start("AutoUpdate.exe", $"{PID} {URL.Download} {soft}");
        }

        public static void UpdateSoft(string soft,System.Windows.Window window)
        {
            UpdateSoft(soft);
            // The window closes only after the updater has started; a null window is allowed.
            window?.Close();
        }

        private static string GetPCID()
        {
            // WMI lookup of the C: logical disk; its VolumeSerialNumber string is sent to the
            // server as the pcid.
            var moc = new ManagementObject("Win32_LogicalDisk=\"C:\"");
            return (string)moc.Properties["VolumeSerialNumber"].Value;
        }
    }

    /// <summary>
    /// One record of the Softs reply; VersionCheck reads soft and version.
    /// </summary>
    public class Soft
    {
        public string soft { get; set; }
        public string version { get; set; }
        public int index { get; set; }
    }

    /// <summary>
    /// One record of the JSON list returned by Licenses.
    /// </summary>
    public class License
    {
        public string mailaddress { get; set; }
        public string password { get; set; }
        public string pcid { get; set; }
        public string soft { get; set; }
        public int index { get; set; }
    }
}
