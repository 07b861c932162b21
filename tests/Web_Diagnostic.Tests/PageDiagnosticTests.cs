using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using mshtml;
using Xunit;

namespace Web_Diagnostic.Tests
{
    [Collection("Host")]
    public class PageDiagnosticTests
    {
        private readonly HostFixture _Host;

        public PageDiagnosticTests(HostFixture host)
        {
            _Host = host;
        }

        [Fact]
        public void OpenPages_AreListedByTitleAndTheirObjectsInspected()
        {
            using (LocalServer server = new LocalServer(new Dictionary<string, string> {
                { "/one", "<html><head><title>Page One</title></head><body><object id=\"c\"></object></body></html>" },
                { "/two", "<html><head><title>Page Two</title></head></html>" } }))
            {
                // Under Root, so the list file is removed with the fixture.
                string windows = Path.Combine(_Host.Root, "windows.txt");
                File.WriteAllLines(windows, new string[] { server.Url + "one", server.Url + "two" });
                // ShellWindowsClass reads this variable on each enumeration; the finally clears it
                // so other tests see no open windows.
                Environment.SetEnvironmentVariable("IE_WINDOWS", windows);
                try
                {
                    using (PageDiagnostic form = new PageDiagnostic())
                    {
                        // Set before Show. The entry's scheme and host match the server's address,
                        // so its pages count as trusted.
                        form.TrustedDomains = new List<string> { "http://127.0.0.1" };
                        form.Show();
                        ListBox pages = HostFixture.Get<ListBox>(form, "listBox1");
                        Assert.Equal(new string[] { "Page One", "Page Two" }, pages.Items.Cast<object>().Select(p => pages.GetItemText(p)));

                        // Double-click on a trusted page: its object tag is inspected, and its code base shown
                        pages.SelectedIndex = 0;
                        MethodInfo doubleClick = typeof(PageDiagnostic).GetMethod("listBox1_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Page One has a single object tag, so exactly one message box is
                        // expected; its text is the code base of the assembly defining
                        // HTMLDocumentClass.
                        Assert.Equal(new string[] { typeof(HTMLDocumentClass).Assembly.CodeBase },
                            HostFixture.Messages(() => doubleClick.Invoke(form, new object[] { pages, EventArgs.Empty })));
                        form.Close();
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("IE_WINDOWS", null);
                }
            }
        }

        [Fact]
        public void TrustedSite_MatchesOnlyTheEntryOfThePagesScheme()
        {
            using (PageDiagnostic form = new PageDiagnostic())
            {
                MethodInfo isTrusted = typeof(PageDiagnostic).GetMethod("IsDocumentInTrustedSite", BindingFlags.NonPublic | BindingFlags.Instance);
                // Empty HTML is enough here, because only the URL's scheme and host are used.
                HTMLDocumentClass https = new HTMLDocumentClass(new Uri("https://site.test/page"), "");
                HTMLDocumentClass http = new HTMLDocumentClass(new Uri("http://site.test/page"), "");

                form.TrustedDomains = new List<string> { "http://site.test" };
                Assert.False((bool)isTrusted.Invoke(form, new object[] { https }));
                Assert.True((bool)isTrusted.Invoke(form, new object[] { http }));

                // Swapping the entry's scheme swaps which document matches, even though the host
                // is the same.
                form.TrustedDomains = new List<string> { "https://site.test" };
                Assert.True((bool)isTrusted.Invoke(form, new object[] { https }));
                Assert.False((bool)isTrusted.Invoke(form, new object[] { http }));
            }
        }
    }
}
