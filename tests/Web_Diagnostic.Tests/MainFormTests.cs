using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Web_Diagnostic.Tests
{
    [Collection("Host")]
    public class MainFormTests
    {
        [Fact]
        public void Load_ShowsInstalledVersionsTheirGroupsAndTheTrustedSites()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();

                // The fixture leaves only v2.0 under the policy key, so version 1.1 shows as not
                // installed and its group list stays empty.
                Assert.Equal("True", HostFixture.Get<Label>(form, "LBL20Installed").Text);
                Assert.Equal("False", HostFixture.Get<Label>(form, "LBLIs11Installed").Text);
                Assert.Empty(HostFixture.Get<ListBox>(form, "LBOX11").Items);

                // The stand-in's header line is not kept; its numbered group lines are.
                ListBox groups = HostFixture.Get<ListBox>(form, "LBOX20");
                Assert.Equal(new string[] {
                    "1.1.  Zone - MyComputer: FullTrust", "1.2.  Zone - Intranet: LocalIntranet",
                    "1.3.  Zone - Internet: Internet", "1.4.  Zone - Untrusted: Nothing",
                    "1.5.  Zone - Trusted: Internet" }, groups.Items.Cast<string>().Select(g => g.Trim()));
                // Index 4 is "Zone - Trusted", the fifth child.
                Assert.Equal(4, groups.SelectedIndex);

                // A child key is named below its parent; only the trusted zone's scheme is listed.
                string[] trusted = HostFixture.Get<ListBox>(form, "LBXTrusted").Items.Cast<string>().ToArray();
                Assert.Contains("http://www." + HostFixture.TestDomain, trusted);
                Assert.Contains("https://" + HostFixture.TestDomain, trusted);
                // The parent domain's http value is restricted, not trusted, so only its https
                // entry and the www child's http entry are listed.
                Assert.DoesNotContain("http://" + HostFixture.TestDomain, trusted);
                // This entry comes from the range key, whose ":Range" value is 127.0.0.2.
                Assert.Contains("http://127.0.0.2", trusted);
                form.Close();
            }
        }

        [Fact]
        public void DebugLog_IsMadeInTheLogFolderAndRemovedOnClosing()
        {
            using (RegistryKey framework = Registry.LocalMachine.OpenSubKey(HostFixture.FrameworkKey))
            using (MainForm form = new MainForm())
            {
                form.Show();
                // What the Create Log button does, without its message box
                RegistryUtility utility = HostFixture.Get<RegistryUtility>(form, "_RegUtility");
                Assert.Equal(LogResults.Succeeded, utility.EnableDebugFile("C:\\", HostFixture.Get<string>(form, "_LogFileName")));
                // A value of 1 shows the debug log was turned on.
                Assert.Equal(1, framework.GetValue("DebugIEHost"));
                string log = (string)framework.GetValue("IEHostLogFile");
                Assert.Equal(new DirectoryInfo("C:\\").FullName, new FileInfo(log).DirectoryName);
                Assert.Empty(Directory.GetDirectories("C:\\"));

                // Watching is turned off before the log file is written, so the write does not
                // raise the form's watcher events.
                HostFixture.Get<FileSystemWatcher>(form, "FSWLogWatcher").EnableRaisingEvents = false;
                File.WriteAllText(log, "IE host log");
                form.Close();
                Assert.False(File.Exists(log));
                // After closing, both the log file and the enabled setting are gone.
                Assert.Equal(0, framework.GetValue("DebugIEHost"));
            }
        }
    }
}
