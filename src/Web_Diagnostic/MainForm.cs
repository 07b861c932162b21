/*
 * Main window of the tool. On load it shows which framework versions CasPolDiagnostic reports as
 * installed, fills one list box per version with its groups, and lists the current user's trusted
 * sites from the registry. The Test button fetches a URL's headers through DllLoader and then
 * shows the string CasPolDiagnostic returns for that URL. The log button points the IE host debug
 * log at a GUID-named file and arms a watcher on it, and closing the form turns that logging off
 * and deletes the file. A second button opens PageDiagnostic with the trusted-site list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using mshtml;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Collections;
using LANTAVIA.WebDiagnostic.Properties;
using Microsoft.Win32;

namespace Web_Diagnostic
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Substring that marks the group entry to preselect in the version list boxes.
        /// </summary>
        private const string _ImportantZone = "Zone - Trusted";
        /// <summary>
        /// Folder for both the debug log and the watcher. EnableDebugFile rejects it if it does not
        /// exist or cannot be written.
        /// </summary>
        private const string _LogDirectory = "C:\\";

        private CasPolDiagnostic _Diagnostic;
        private DllLoader _Loader;
        private RegistryUtility _RegUtility;
        /// <summary>
        /// GUID without an extension, made once per form, so the watcher filter and the file
        /// deleted on close use the same name.
        /// </summary>
        private string _LogFileName;

        private HTMLDocumentClass _Doc;

        public MainForm()
        {
            InitializeComponent();

            _Diagnostic = new CasPolDiagnostic();
            _Loader = new DllLoader();
            _RegUtility = new RegistryUtility();
            _LogFileName = System.Guid.NewGuid().ToString();
            
            //set up the watcher
            FSWLogWatcher.Filter = _LogFileName + ".*";
            FSWLogWatcher.Path = _LogDirectory;
            // Created and Changed share one handler. Because the designer sets SynchronizingObject
            // to the form, that handler runs on the UI thread.
            FSWLogWatcher.Changed += new FileSystemEventHandler(FSWLogWatcher_Changed);
            FSWLogWatcher.Created += new FileSystemEventHandler(FSWLogWatcher_Changed);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            //get rid of the log file and disable tracing
            FSWLogWatcher.EnableRaisingEvents = false;
            // Events stop before the registry switch is reset and the log is deleted. The
            // LogResults from DisableDebugFile is ignored, so closing goes ahead even if HKLM
            // could not be written.
            FSWLogWatcher.Dispose();
            //Cleanup our registry stuff
            _RegUtility.DisableDebugFile();
            System.IO.File.Delete(System.IO.Path.Combine(_LogDirectory, _LogFileName + ".log"));

            base.OnClosing(e);
        }
        /// <summary>
        /// An empty URL or one without a scheme gets a message and is neither loaded nor resolved.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            LBLHeaders.Text = "";
            if (TXTUrl.Text == "")
            {
                MessageBox.Show("Please enter the url of the remote dlls.");
                return;
            }
            else
            {
                if (TXTUrl.Text.IndexOf("http://") < 0 
                    && TXTUrl.Text.IndexOf("https://") < 0)
                {
                    MessageBox.Show("Please enter the full url, including http://");
                    return;
                }
                else
                {
                    //load up our url headers for info purposes
                    Hashtable tbl = _Loader.GetHeaders(TXTUrl.Text);
                    // Each header becomes one "name->value" line. Hashtable order is not defined,
                    // so the order of the lines can vary between runs.
                    foreach (string key in tbl.Keys)
                    {
                        LBLHeaders.Text = LBLHeaders.Text + key + "->" + tbl[key] + "\r\n";
                    }
                }
            }
            

            //load up the dll and see what happens
            CasPolDiagnostic cpd = new CasPolDiagnostic();
            // This is reached even when GetHeaders failed, because that failure only shows a
            // message and returns a table.
            MessageBox.Show(cpd.ResolveDll(TXTUrl.Text));
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            LBL20Installed.Text = _Diagnostic.Is2_0Installed.ToString();
            LBLIs11Installed.Text = _Diagnostic.Is1_1Installed.ToString();

            if(_Diagnostic.Is1_1Installed)
                SetupListBox(LBOX11, _Diagnostic.List1_1Groups());

            if(_Diagnostic.Is2_0Installed)
                SetupListBox(LBOX20, _Diagnostic.List2_0Groups());

            RegistryUtility util = new RegistryUtility();
            foreach (string url in util.GetSites(Zone.TrustedSites))
            {
                LBXTrusted.Items.Add(url);
            }
        }

        private void SetupListBox(ListBox lb, string[] vals)
        {
            lb.Items.Clear();
            for (int i = 0; i < vals.Length; i++)
            {
                int j = lb.Items.Add(vals[i]);
                // When several entries contain the marker, each match moves the selection, so the
                // last one stays selected. With no match, nothing is selected.
                if (vals[i].IndexOf(_ImportantZone) > -1)
                    lb.SelectedIndex = j;
            }

        }

        private void TXTUrl_TextChanged(object sender, EventArgs e)
        {

        }
        private void BTTNCreateLog_Click(object sender, EventArgs e)
        {
            // Shows the LogResults name, such as PermissionDenied, and re-arms the watcher
            // whatever the result was.
            MessageBox.Show(_RegUtility.EnableDebugFile(_LogDirectory, _LogFileName).ToString());
            FSWLogWatcher.EnableRaisingEvents = true;
        }

        private void FSWLogWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            MessageBox.Show("Changed");
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            PageDiagnostic form = new PageDiagnostic();
            form.TrustedDomains = new List<string>();
            // GetSites returns an ArrayList, so ToArray(typeof(string)) turns it into a string[]
            // for AddRange. The list has to be set before the new form is double-clicked, because
            // its trust check reads it.
            form.TrustedDomains.AddRange( (string[])_RegUtility.GetSites(Zone.TrustedSites).ToArray(typeof(string)));
            form.Show();
        }
    }
}
