namespace Web_Diagnostic
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BTTNTest = new System.Windows.Forms.Button();
            this.TXTUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Page1_1 = new System.Windows.Forms.TabPage();
            this.LBOX11 = new System.Windows.Forms.ListBox();
            this.Page2_0 = new System.Windows.Forms.TabPage();
            this.LBOX20 = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.LBLIs11Installed = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LBL20Installed = new System.Windows.Forms.Label();
            this.LBLHeaders = new System.Windows.Forms.Label();
            this.LBXTrusted = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.BTTNCreateLog = new System.Windows.Forms.Button();
            this.FSWLogWatcher = new System.IO.FileSystemWatcher();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.Page1_1.SuspendLayout();
            this.Page2_0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FSWLogWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // BTTNTest
            // 
            this.BTTNTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTTNTest.Location = new System.Drawing.Point(675, 12);
            this.BTTNTest.Name = "BTTNTest";
            this.BTTNTest.Size = new System.Drawing.Size(75, 23);
            this.BTTNTest.TabIndex = 0;
            this.BTTNTest.Text = "Test";
            this.BTTNTest.UseVisualStyleBackColor = true;
            this.BTTNTest.Click += new System.EventHandler(this.button1_Click);
            // 
            // TXTUrl
            // 
            this.TXTUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TXTUrl.Location = new System.Drawing.Point(171, 9);
            this.TXTUrl.Name = "TXTUrl";
            this.TXTUrl.Size = new System.Drawing.Size(498, 20);
            this.TXTUrl.TabIndex = 1;
            this.TXTUrl.TextChanged += new System.EventHandler(this.TXTUrl_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(153, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Enter the URL of the main DLL";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.Page1_1);
            this.tabControl1.Controls.Add(this.Page2_0);
            this.tabControl1.Location = new System.Drawing.Point(15, 49);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(437, 471);
            this.tabControl1.TabIndex = 3;
            // 
            // Page1_1
            // 
            this.Page1_1.Controls.Add(this.LBOX11);
            this.Page1_1.Location = new System.Drawing.Point(4, 22);
            this.Page1_1.Name = "Page1_1";
            this.Page1_1.Padding = new System.Windows.Forms.Padding(3);
            this.Page1_1.Size = new System.Drawing.Size(429, 445);
            this.Page1_1.TabIndex = 0;
            this.Page1_1.Text = "Version 1.1";
            this.Page1_1.UseVisualStyleBackColor = true;
            // 
            // LBOX11
            // 
            this.LBOX11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBOX11.FormattingEnabled = true;
            this.LBOX11.Location = new System.Drawing.Point(3, 3);
            this.LBOX11.Name = "LBOX11";
            this.LBOX11.Size = new System.Drawing.Size(423, 433);
            this.LBOX11.TabIndex = 0;
            // 
            // Page2_0
            // 
            this.Page2_0.Controls.Add(this.LBOX20);
            this.Page2_0.Location = new System.Drawing.Point(4, 22);
            this.Page2_0.Name = "Page2_0";
            this.Page2_0.Padding = new System.Windows.Forms.Padding(3);
            this.Page2_0.Size = new System.Drawing.Size(429, 445);
            this.Page2_0.TabIndex = 1;
            this.Page2_0.Text = "Version 2.0";
            this.Page2_0.UseVisualStyleBackColor = true;
            // 
            // LBOX20
            // 
            this.LBOX20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBOX20.FormattingEnabled = true;
            this.LBOX20.Location = new System.Drawing.Point(3, 3);
            this.LBOX20.Name = "LBOX20";
            this.LBOX20.Size = new System.Drawing.Size(423, 433);
            this.LBOX20.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(467, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 15);
            this.label2.MinimumSize = new System.Drawing.Size(0, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Framework 1.1 is installed";
            // 
            // LBLIs11Installed
            // 
            this.LBLIs11Installed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LBLIs11Installed.Location = new System.Drawing.Point(618, 101);
            this.LBLIs11Installed.Name = "LBLIs11Installed";
            this.LBLIs11Installed.Size = new System.Drawing.Size(128, 15);
            this.LBLIs11Installed.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(467, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 15);
            this.label3.MinimumSize = new System.Drawing.Size(0, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Framework 2.0  is installed";
            // 
            // LBL20Installed
            // 
            this.LBL20Installed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LBL20Installed.Location = new System.Drawing.Point(618, 129);
            this.LBL20Installed.Name = "LBL20Installed";
            this.LBL20Installed.Size = new System.Drawing.Size(128, 15);
            this.LBL20Installed.TabIndex = 5;
            // 
            // LBLHeaders
            // 
            this.LBLHeaders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LBLHeaders.Location = new System.Drawing.Point(471, 155);
            this.LBLHeaders.Name = "LBLHeaders";
            this.LBLHeaders.Size = new System.Drawing.Size(275, 142);
            this.LBLHeaders.TabIndex = 6;
            // 
            // LBXTrusted
            // 
            this.LBXTrusted.FormattingEnabled = true;
            this.LBXTrusted.Location = new System.Drawing.Point(471, 317);
            this.LBXTrusted.Name = "LBXTrusted";
            this.LBXTrusted.Size = new System.Drawing.Size(275, 199);
            this.LBXTrusted.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(471, 301);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Trusted sites";
            // 
            // BTTNCreateLog
            // 
            this.BTTNCreateLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTTNCreateLog.Location = new System.Drawing.Point(463, 71);
            this.BTTNCreateLog.Name = "BTTNCreateLog";
            this.BTTNCreateLog.Size = new System.Drawing.Size(283, 23);
            this.BTTNCreateLog.TabIndex = 9;
            this.BTTNCreateLog.Text = "Create Log";
            this.BTTNCreateLog.UseVisualStyleBackColor = true;
            this.BTTNCreateLog.Click += new System.EventHandler(this.BTTNCreateLog_Click);
            // 
            // FSWLogWatcher
            // 
            this.FSWLogWatcher.EnableRaisingEvents = true;
            this.FSWLogWatcher.NotifyFilter = System.IO.NotifyFilters.LastAccess;
            this.FSWLogWatcher.SynchronizingObject = this;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(467, 42);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(283, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "Create Log";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 532);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.BTTNCreateLog);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.LBXTrusted);
            this.Controls.Add(this.LBLHeaders);
            this.Controls.Add(this.LBL20Installed);
            this.Controls.Add(this.LBLIs11Installed);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TXTUrl);
            this.Controls.Add(this.BTTNTest);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.Page1_1.ResumeLayout(false);
            this.Page2_0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FSWLogWatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BTTNTest;
        private System.Windows.Forms.TextBox TXTUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage Page1_1;
        private System.Windows.Forms.TabPage Page2_0;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LBLIs11Installed;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label LBL20Installed;
        private System.Windows.Forms.ListBox LBOX11;
        private System.Windows.Forms.ListBox LBOX20;
        private System.Windows.Forms.Label LBLHeaders;
        private System.Windows.Forms.ListBox LBXTrusted;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button BTTNCreateLog;
        private System.IO.FileSystemWatcher FSWLogWatcher;
        private System.Windows.Forms.Button button1;
    }
}
