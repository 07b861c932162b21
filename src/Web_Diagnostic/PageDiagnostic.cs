/*
 * Lists the HTML documents open in Internet Explorer shell windows, shown by their title property,
 * and inspects one on double-click. Every OBJECT element in that document is passed to
 * IsObjectAccessable, and then the page's protocol and domain are matched against TrustedDomains.
 * The list is rebuilt on load and whenever Refresh is clicked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using mshtml;
using SHDocVw;
using System.Reflection;

namespace Web_Diagnostic
{
    public partial class PageDiagnostic : Form
    {
        private List<string> _TrustedDomains;

        public PageDiagnostic()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadIEInstances();
        }

        private void LoadIEInstances()
        {
            listBox1.SuspendLayout();
            // The data source is cleared first because the Items of a bound ListBox cannot be
            // changed.
            listBox1.DataSource = null;
            listBox1.Items.Clear();
            listBox1.DisplayMember = "title";

            List<HTMLDocumentClass> docList = new List<HTMLDocumentClass>();
            ShellWindows sw = new ShellWindowsClass();
            foreach (InternetExplorer webBrowser in sw)
            {
                // Shell windows whose document is not an HTMLDocumentClass are skipped.
                if (webBrowser.Document.GetType() == typeof(HTMLDocumentClass))
                {
                    docList.Add((HTMLDocumentClass)webBrowser.Document);
                }
            }

            listBox1.DataSource = docList;
            listBox1.ResumeLayout();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            LoadIEInstances();
        }

        private bool IsDocumentInTrustedSite(HTMLDocumentClass doc)
        {
            StringBuilder url = new StringBuilder();
            url.Append( doc.protocol == "HyperText Transfer Protocol with Privacy" ? "https://" : "http://");
            url.Append(doc.domain);

            return _TrustedDomains.Contains(url.ToString());
        }


        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem == null)
                return;

            HTMLDocumentClass doc = (HTMLDocumentClass)listBox1.SelectedItem;

            IHTMLElementCollection objects = doc.getElementsByTagName("Object");

            if (objects.length == 0)
            {
                MessageBox.Show("Unable to locate any Object Tags");
                return;
            }

            foreach (Object objectClass in objects)
            {
                IsObjectAccessable(objectClass,doc);
            }
            // The trust check runs after the object scan. A message appears only when the domain
            // is missing from the list, and TrustedDomains must already be set at this point.
            if (!IsDocumentInTrustedSite(doc))
            {
                MessageBox.Show("This domain is not in the trusted sites");
                return;
            }
        }

        private bool IsObjectAccessable(Object objectClass,HTMLDocumentClass doc)
        {
            // Only objects that are MarshalByRefObject have their assembly's code base shown. The
            // method returns true in every case.
            if (objectClass is MarshalByRefObject)
            {
                MessageBox.Show(Assembly.GetAssembly(objectClass.GetType()).CodeBase);
            }
            return true;
        }

        public List<string> TrustedDomains
        {
            get
            {
                return _TrustedDomains;
            }
            set
            {
                _TrustedDomains = value;
            }
        }
    }
}
