/*
 * Checks the policy diagnostics against the shared host fixture. ResolveDll is run for a URL in
 * the fixture's test domain, for one outside it, and with no framework version left under the
 * policy key, where both calls must give null. GetHeaders is checked against a local server.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace Web_Diagnostic.Tests
{
    [Collection("Host")]
    public class CasPolDiagnosticTests
    {
        private readonly HostFixture _Host;

        public CasPolDiagnosticTests(HostFixture host)
        {
            _Host = host;
        }

        [Fact]
        public void ResolveDll_GivesTheGroupsOfTheUrlsZone()
        {
            CasPolDiagnostic diagnostic = new CasPolDiagnostic();

            string trusted = diagnostic.ResolveDll("http://www." + HostFixture.TestDomain + "/control.dll");
            Assert.Contains("1.  All code: Nothing", trusted);
            Assert.Contains("1.5.  Zone - Trusted: Internet", trusted);
            Assert.DoesNotContain("Zone - Internet", trusted);

            string other = diagnostic.ResolveDll("http://elsewhere.test/control.dll");
            Assert.Contains("1.3.  Zone - Internet: Internet", other);
            Assert.DoesNotContain("Zone - Trusted", other);
        }

        [Fact]
        public void ResolveDll_IsNullWithoutAnyPolicyVersion()
        {
            // Called with no versions, SetPolicy leaves the policy key empty; the finally puts
            // v2.0 back, which the other tests in the collection expect.
            _Host.SetPolicy();
            try
            {
                CasPolDiagnostic diagnostic = new CasPolDiagnostic();
                Assert.Null(diagnostic.ResolveDll("http://www." + HostFixture.TestDomain + "/control.dll"));
                Assert.Null(diagnostic.List1_1Groups());
            }
            finally
            {
                _Host.SetPolicy("v2.0");
            }
        }

        [Fact]
        public void GetHeaders_ReturnsTheHeadersOfTheAnswer()
        {
            using (LocalServer server = new LocalServer(new Dictionary<string, string> { { "/control.dll", "MZ" } }))
            {
                // LocalServer adds X-Served-By to every answer, so finding it shows the headers
                // came from this server's response.
                Hashtable headers = new DllLoader().GetHeaders(server.Url + "control.dll");
                Assert.Equal("LocalServer", headers["X-Served-By"]);
            }
        }
    }
}
