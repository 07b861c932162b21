// Stand-in for the mshtml interop assembly: an HTML document of Internet Explorer, with only the
// members Web Diagnostic calls. The document is the downloaded text of a page; its elements are
// the page's tags, each handed on as COM hands on an element: an object marshalled by reference.
using System;
using System.Collections;
using System.Net;
using System.Text.RegularExpressions;

namespace mshtml
{
    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
    }

    public class HTMLDocumentClass
    {
        private readonly Uri _Url;
        private readonly string _Html;
        private readonly string _Title;

        public HTMLDocumentClass(Uri url, string html)
        {
            _Url = url;
            _Html = html;
            Match m = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            _Title = m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value).Trim() : "";
        }

        public string title
        {
            get { return _Title; }
        }

        public string protocol
        {
            get
            {
                return _Url.Scheme == Uri.UriSchemeHttps ? "HyperText Transfer Protocol with Privacy" : "HyperText Transfer Protocol";
            }
        }

        public string domain
        {
            get { return _Url.Host; }
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return new ElementCollection(Regex.Matches(_Html, "<" + Regex.Escape(v) + @"(\s[^>]*)?/?>", RegexOptions.IgnoreCase));
        }

        private class ElementCollection : IHTMLElementCollection
        {
            private readonly MatchCollection _Tags;

            public ElementCollection(MatchCollection tags)
            {
                _Tags = tags;
            }

            public int length
            {
                get { return _Tags.Count; }
            }

            public IEnumerator GetEnumerator()
            {
                foreach (Match tag in _Tags)
                    yield return new Element();
            }
        }

        private class Element : MarshalByRefObject
        {
        }
    }
}
