/*
 * Builds the Windows host that every test in the "Host" collection shares, and a local web server
 * for pages and downloads. The constructor must set MONO_REGISTRY_PATH before any registry call,
 * then lays out framework folders with CasPol.exe, sets the default policy version and writes the
 * zone map test keys. Dispose removes only those test keys and the scratch folder. Get and
 * Messages let tests read private form fields and close the message boxes an action opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Web_Diagnostic.Tests
{
    /// <summary>
    /// The Windows host the program reads, made once for all tests: a machine hive in a scratch
    /// folder, %windir% with the CasPol stand-in, the log folder C:\ in the working directory, and
    /// test keys in the user's zone map (Mono keeps the user hive under $HOME), removed at the end.
    /// </summary>
    public class HostFixture : IDisposable
    {
        public const string PolicyKey = @"SOFTWARE\Microsoft\.NETFramework\policy";
        public const string FrameworkKey = @"Software\Microsoft\.NetFramework";
        private const string ZoneMapKey = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap";
        public const string TestDomain = "webdiagnostic.test";
        private const string TestRange = "webdiagnostic-test-range";

        /// <summary>
        /// A new Guid per fixture keeps each run's scratch folder, and the registry under it, apart
        /// from any other run's.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "webdiagnostic-" + Guid.NewGuid());

        public HostFixture()
        {
            // Read by Mono when the registry is first used, so it is set before anything else.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            foreach (string version in new string[] { "v1.1.4322", "v2.0.50727" })
            {
                string dir = Path.Combine(Root, "windows", "Microsoft.NET", "Framework", version);
                Directory.CreateDirectory(dir);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CasPol.exe"), Path.Combine(dir, "CasPol.exe"));
            }
            Environment.SetEnvironmentVariable("windir", Path.Combine(Root, "windows"));
            Directory.CreateDirectory("C:\\");
            SetPolicy("v2.0");

            // The parent domain is restricted for http but trusted for https, and its www child is
            // trusted for http, so tests can tell that the scheme matters and that the deepest key
            // wins.
            SetZone(@"Domains\" + TestDomain, "http", Zone.RestrictedSites);
            SetZone(@"Domains\" + TestDomain, "https", Zone.TrustedSites);
            SetZone(@"Domains\" + TestDomain + @"\www", "http", Zone.TrustedSites);
            SetZone(@"Ranges\" + TestRange, "http", Zone.TrustedSites);
            // The range key's ":Range" value holds the address the range covers, here 127.0.0.2.
            using (RegistryKey range = Registry.CurrentUser.CreateSubKey(ZoneMapKey + @"\Ranges\" + TestRange))
                range.SetValue(":Range", "127.0.0.2");
        }

        /// <summary>Leaves exactly these framework versions under the policy key.</summary>
        public void SetPolicy(params string[] versions)
        {
            // With false, a missing key is no error; the empty policy key is then recreated so it
            // exists even when no version is given.
            Registry.LocalMachine.DeleteSubKeyTree(PolicyKey, false);
            Registry.LocalMachine.CreateSubKey(PolicyKey).Close();
            foreach (string version in versions)
                Registry.LocalMachine.CreateSubKey(PolicyKey + "\\" + version).Close();
        }

        private static void SetZone(string key, string scheme, Zone zone)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(ZoneMapKey + "\\" + key))
                k.SetValue(scheme, (int)zone, RegistryValueKind.DWord);
        }

        public void Dispose()
        {
            // Only the test keys are deleted, not the whole zone map, since the user hive lives
            // under $HOME and may hold real entries.
            Registry.CurrentUser.DeleteSubKeyTree(ZoneMapKey + @"\Domains\" + TestDomain, false);
            Registry.CurrentUser.DeleteSubKeyTree(ZoneMapKey + @"\Ranges\" + TestRange, false);
            Directory.Delete(Root, true);
        }

        public static T Get<T>(object target, string field)
        {
            // Reads a private instance field by reflection. A wrong field name makes GetField
            // return null and throws here; a wrong T throws InvalidCastException.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Runs the action, closing each message box it shows; returns their texts.</summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The Windows Forms timer ticks on the thread's message loop, which keeps running
                // while a modal message box is shown, so each box is closed within about 100 ms
                // and the action can return.
                timer.Tick += delegate
                {
                    // ToArray takes a snapshot first, because closing a form changes OpenForms
                    // while it is being enumerated. The type and field names are those of the
                    // message box form the Windows Forms implementation in use creates.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        texts.Add(Get<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }

    /// <summary>
    /// Test classes marked Collection("Host") share one HostFixture and are not run in parallel
    /// with each other, which matters because they change the registry and environment variables.
    /// </summary>
    [CollectionDefinition("Host")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }

    /// <summary>A web server on 127.0.0.1 answering each path with its page.</summary>
    public class LocalServer : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();
        public readonly string Url;

        public LocalServer(IDictionary<string, string> pages)
        {
            // Binding a listener to port 0 makes the system pick a free port; it is stopped
            // straight away so HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _Listener.Prefixes.Add(Url);
            _Listener.Start();
            new Thread(() =>
            {
                while (_Listener.IsListening)
                {
                    HttpListenerContext context;
                    // Close makes GetContext throw, which ends this thread.
                    try { context = _Listener.GetContext(); }
                    catch (Exception) { return; }
                    string page;
                    // An unknown path gets 404, and page is then null, hence the empty body below.
                    context.Response.StatusCode = pages.TryGetValue(context.Request.Url.AbsolutePath, out page) ? 200 : 404;
                    context.Response.AddHeader("X-Served-By", "LocalServer");
                    byte[] body = Encoding.UTF8.GetBytes(page ?? "");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }
}
