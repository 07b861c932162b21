/*
 * Fetches the HTTP response headers for a URL with one GET request and returns them as a Hashtable
 * of header name to value, which MainForm uses only for display.
 */
using System.Windows.Forms;
using System.Security.Policy;
using System.Net;
using System.Collections;

namespace Web_Diagnostic
{
    public class DllLoader
    {
        public DllLoader()
        {
        }

        public Hashtable GetHeaders(string url)
        {
            Hashtable result = new Hashtable();
            try
            {
                HttpWebRequest wr = (HttpWebRequest)HttpWebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)wr.GetResponse();

                WebHeaderCollection headers = response.Headers;
                
                foreach (string ats in headers.AllKeys)
                {
                    result.Add(ats, headers[ats]);
                }
                headers.Clear();
                headers = null;
                response.Close();
                response = null;
                wr = null;
            }
            catch
            {
                // The bare catch swallows every failure, from a malformed URL to a network error,
                // after this message, and the method still returns the table as far as it was
                // filled.
                MessageBox.Show("Unable to load remote dll.");
            }
            return result;
        }
    }
}
