// Stand-in for the SHDocVw interop assembly: the open windows of Internet Explorer and the
// Windows shell, which neither run here (nor does COM). Only the members Web Diagnostic calls.
// The open windows are the URLs listed one a line in the text file named by the environment
// variable IE_WINDOWS (none when it is unset or the file is missing); each window's document is
// the page downloaded from its URL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using mshtml;

namespace SHDocVw
{
    public interface ShellWindows : IEnumerable
    {
    }

    public class ShellWindowsClass : ShellWindows
    {
        public IEnumerator GetEnumerator()
        {
            List<InternetExplorer> windows = new List<InternetExplorer>();
            string list = Environment.GetEnvironmentVariable("IE_WINDOWS");
            if (!String.IsNullOrEmpty(list) && File.Exists(list))
            {
                foreach (string line in File.ReadAllLines(list))
                {
                    if (line.Trim() != "")
                        windows.Add(new InternetExplorer(new Uri(line.Trim())));
                }
            }
            return windows.GetEnumerator();
        }
    }

    public class InternetExplorer
    {
        private object _Document;

        internal InternetExplorer(Uri url)
        {
            string html = "";
            try
            {
                using (WebClient client = new WebClient())
                    html = client.DownloadString(url);
            }
            catch (WebException)
            {
                // A page that cannot be loaded is an empty document, as a window showing an error.
            }
            _Document = new HTMLDocumentClass(url, html);
        }

        public object Document
        {
            get { return _Document; }
        }
    }
}
