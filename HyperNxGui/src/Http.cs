using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace HyperNxGui
{
    /// <summary>
    /// Plain HTTP reads from the device's web server. The address may be given without a scheme
    /// ("192.168.0.1/MODULES.AVR"); "http://" is then put in front.
    /// </summary>
    public static class Http
    {
        /// <summary>
        /// Reads the page at url into text. The credentials are offered only when useCredentials
        /// is set. Returns false, with an empty text, when the page cannot be read.
        /// </summary>
        public static bool Get(string url, CredentialCache credentials, out string text, bool useCredentials)
        {
            text = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(FullUrl(url));
                request.Timeout = 5000;
                if (useCredentials && credentials != null)
                {
                    request.Credentials = credentials;
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    text = reader.ReadToEnd();
                }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
            catch (UriFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a directory listing page and returns the names it links to, without parent,
        /// sort or sub-directory links.
        /// </summary>
        public static bool GetDirectory(string url, CredentialCache credentials, out string[] names, bool useCredentials)
        {
            names = new string[0];
            string page;
            if (!Get(url, credentials, out page, useCredentials))
            {
                return false;
            }
            List<string> list = new List<string>();
            foreach (Match match in Regex.Matches(page, "href\\s*=\\s*[\"']([^\"']+)[\"']", RegexOptions.IgnoreCase))
            {
                string link = Uri.UnescapeDataString(match.Groups[1].Value);
                if (link.StartsWith("?") || link.StartsWith("..") || link.EndsWith("/"))
                {
                    continue;
                }
                string name = link.Substring(link.LastIndexOf('/') + 1);
                if (name != "" && !list.Contains(name))
                {
                    list.Add(name);
                }
            }
            names = list.ToArray();
            return true;
        }

        private static string FullUrl(string url)
        {
            return url.Contains("://") ? url : "http://" + url;
        }
    }
}
