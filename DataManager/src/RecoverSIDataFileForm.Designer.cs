namespace DataManager
{
    partial class RecoverSIDataFileForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoverSIDataFileForm));
            this.txtSrcFile = new System.Windows.Forms.TextBox();
            this.txtDesFile = new System.Windows.Forms.TextBox();
            this.btSelSrcFile = new System.Windows.Forms.Button();
            this.btRestore = new System.Windows.Forms.Button();
            this.lblSaveInfo = new System.Windows.Forms.Label();
            this.StStrip = new System.Windows.Forms.StatusStrip();
            this.ststriplbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.bkwLoading = new System.ComponentModel.BackgroundWorker();
            this.label2 = new System.Windows.Forms.Label();
            this.btLogView = new System.Windows.Forms.Button();
            this.btOpenFolder = new System.Windows.Forms.Button();
            this.btSelRtFile = new System.Windows.Forms.Button();
            this.txtRTFile = new System.Windows.Forms.TextBox();
            this.ChkUseRTdata = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoMerge = new System.Windows.Forms.RadioButton();
            this.rdoOnly = new System.Windows.Forms.RadioButton();
            this.rdoCurrent = new System.Windows.Forms.RadioButton();
            this.rdoOld = new System.Windows.Forms.RadioButton();
            this.StStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSrcFile
            // 
            this.txtSrcFile.Location = new System.Drawing.Point(182, 12);
            this.txtSrcFile.Multiline = true;
            this.txtSrcFile.Name = "txtSrcFile";
            this.txtSrcFile.ReadOnly = true;
            this.txtSrcFile.Size = new System.Drawing.Size(528, 72);
            this.txtSrcFile.TabIndex = 7;
            // 
            // txtDesFile
            // 
            this.txtDesFile.Location = new System.Drawing.Point(182, 269);
            this.txtDesFile.Multiline = true;
            this.txtDesFile.Name = "txtDesFile";
            this.txtDesFile.ReadOnly = true;
            this.txtDesFile.Size = new System.Drawing.Size(528, 72);
            this.txtDesFile.TabIndex = 9;
            // 
            // btSelSrcFile
            // 
            this.btSelSrcFile.Location = new System.Drawing.Point(12, 12);
            this.btSelSrcFile.Name = "btSelSrcFile";
            this.btSelSrcFile.Size = new System.Drawing.Size(164, 29);
            this.btSelSrcFile.TabIndex = 10;
            this.btSelSrcFile.Text = "Original data file :";
            this.btSelSrcFile.UseVisualStyleBackColor = true;
            this.btSelSrcFile.Click += new System.EventHandler(this.btSelSrcFile_Click);
            // 
            // btRestore
            // 
            this.btRestore.Location = new System.Drawing.Point(180, 355);
            this.btRestore.Name = "btRestore";
            this.btRestore.Size = new System.Drawing.Size(80, 29);
            this.btRestore.TabIndex = 16;
            this.btRestore.Text = "Restore";
            this.btRestore.UseVisualStyleBackColor = true;
            this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
            // 
            // lblSaveInfo
            // 
            this.lblSaveInfo.AutoSize = true;
            this.lblSaveInfo.ForeColor = System.Drawing.Color.Black;
            this.lblSaveInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSaveInfo.Location = new System.Drawing.Point(512, 362);
            this.lblSaveInfo.Name = "lblSaveInfo";
            this.lblSaveInfo.Size = new System.Drawing.Size(112, 14);
            this.lblSaveInfo.TabIndex = 17;
            this.lblSaveInfo.Text = "0 Errors found.";
            this.lblSaveInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StStrip
            // 
            this.StStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ststriplbl});
            this.StStrip.Location = new System.Drawing.Point(0, 391);
            this.StStrip.Name = "StStrip";
            this.StStrip.Size = new System.Drawing.Size(770, 24);
            this.StStrip.TabIndex = 21;
            this.StStrip.Text = "statusStrip1";
            // 
            // ststriplbl
            // 
            this.ststriplbl.ActiveLinkColor = System.Drawing.Color.Sienna;
            this.ststriplbl.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.ststriplbl.Name = "ststriplbl";
            this.ststriplbl.Size = new System.Drawing.Size(125, 19);
            this.ststriplbl.Text = "toolStripStatusLabel1";
            // 
            // bkwLoading
            // 
            this.bkwLoading.WorkerReportsProgress = true;
            this.bkwLoading.WorkerSupportsCancellation = true;
            this.bkwLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkwLoading_DoWork);
            this.bkwLoading.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkwLoading_ProgressChanged);
            this.bkwLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkwLoading_RunWorkerCompleted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(53, 269);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 14);
            this.label2.TabIndex = 23;
            this.label2.Text = "Restored File :";
            // 
            // btLogView
            // 
            this.btLogView.Location = new System.Drawing.Point(630, 355);
            this.btLogView.Name = "btLogView";
            this.btLogView.Size = new System.Drawing.Size(80, 29);
            this.btLogView.TabIndex = 24;
            this.btLogView.Text = "Log view";
            this.btLogView.UseVisualStyleBackColor = true;
            this.btLogView.Click += new System.EventHandler(this.btLogView_Click);
            // 
            // btOpenFolder
            // 
            this.btOpenFolder.Location = new System.Drawing.Point(12, 286);
            this.btOpenFolder.Name = "btOpenFolder";
            this.btOpenFolder.Size = new System.Drawing.Size(164, 29);
            this.btOpenFolder.TabIndex = 25;
            this.btOpenFolder.Text = "Open folder";
            this.btOpenFolder.UseVisualStyleBackColor = true;
            this.btOpenFolder.Click += new System.EventHandler(this.btOpenFolder_Click);
            // 
            // btSelRtFile
            // 
            this.btSelRtFile.Location = new System.Drawing.Point(12, 102);
            this.btSelRtFile.Name = "btSelRtFile";
            this.btSelRtFile.Size = new System.Drawing.Size(164, 29);
            this.btSelRtFile.TabIndex = 26;
            this.btSelRtFile.Text = "RT Graph data file :";
            this.btSelRtFile.UseVisualStyleBackColor = true;
            this.btSelRtFile.Click += new System.EventHandler(this.btSelRtFile_Click);
            // 
            // txtRTFile
            // 
            this.txtRTFile.Location = new System.Drawing.Point(182, 102);
            this.txtRTFile.Multiline = true;
            this.txtRTFile.Name = "txtRTFile";
            this.txtRTFile.ReadOnly = true;
            this.txtRTFile.Size = new System.Drawing.Size(528, 72);
            this.txtRTFile.TabIndex = 27;
            // 
            // ChkUseRTdata
            // 
            this.ChkUseRTdata.AutoSize = true;
            this.ChkUseRTdata.Location = new System.Drawing.Point(182, 235);
            this.ChkUseRTdata.Name = "ChkUseRTdata";
            this.ChkUseRTdata.Size = new System.Drawing.Size(187, 18);
            this.ChkUseRTdata.TabIndex = 28;
            this.ChkUseRTdata.Text = "Use RT Graph data file.";
            this.ChkUseRTdata.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoMerge);
            this.groupBox1.Controls.Add(this.rdoOnly);
            this.groupBox1.Location = new System.Drawing.Point(382, 218);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 42);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            // 
            // rdoMerge
            // 
            this.rdoMerge.AutoSize = true;
            this.rdoMerge.Location = new System.Drawing.Point(175, 16);
            this.rdoMerge.Name = "rdoMerge";
            this.rdoMerge.Size = new System.Drawing.Size(137, 18);
            this.rdoMerge.TabIndex = 1;
            this.rdoMerge.TabStop = true;
            this.rdoMerge.Text = "By merge RT data";
            this.rdoMerge.UseVisualStyleBackColor = true;
            // 
            // rdoOnly
            // 
            this.rdoOnly.AutoSize = true;
            this.rdoOnly.Location = new System.Drawing.Point(20, 16);
            this.rdoOnly.Name = "rdoOnly";
            this.rdoOnly.Size = new System.Drawing.Size(130, 18);
            this.rdoOnly.TabIndex = 0;
            this.rdoOnly.TabStop = true;
            this.rdoOnly.Text = "By only RT data";
            this.rdoOnly.UseVisualStyleBackColor = true;
            // 
            // rdoCurrent
            // 
            this.rdoCurrent.AutoSize = true;
            this.rdoCurrent.Location = new System.Drawing.Point(182, 180);
            this.rdoCurrent.Name = "rdoCurrent";
            this.rdoCurrent.Size = new System.Drawing.Size(130, 18);
            this.rdoCurrent.TabIndex = 30;
            this.rdoCurrent.TabStop = true;
            this.rdoCurrent.Text = "Current format.";
            this.rdoCurrent.UseVisualStyleBackColor = true;
            // 
            // rdoOld
            // 
            this.rdoOld.AutoSize = true;
            this.rdoOld.Location = new System.Drawing.Point(331, 180);
            this.rdoOld.Name = "rdoOld";
            this.rdoOld.Size = new System.Drawing.Size(102, 18);
            this.rdoOld.TabIndex = 31;
            this.rdoOld.TabStop = true;
            this.rdoOld.Text = "Old format.";
            this.rdoOld.UseVisualStyleBackColor = true;
            // 
            // RecoverSIDataFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 415);
            this.Controls.Add(this.rdoOld);
            this.Controls.Add(this.rdoCurrent);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ChkUseRTdata);
            this.Controls.Add(this.txtRTFile);
            this.Controls.Add(this.btSelRtFile);
            this.Controls.Add(this.btOpenFolder);
            this.Controls.Add(this.btLogView);
            this.Controls.Add(this.lblSaveInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btRestore);
            this.Controls.Add(this.txtDesFile);
            this.Controls.Add(this.btSelSrcFile);
            this.Controls.Add(this.txtSrcFile);
            this.Controls.Add(this.StStrip);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecoverSIDataFileForm";
            this.Text = "Restore the SI data file.";
            this.StStrip.ResumeLayout(false);
            this.StStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtSrcFile;
        private System.Windows.Forms.TextBox txtDesFile;
        private System.Windows.Forms.Button btSelSrcFile;
        private System.Windows.Forms.Button btRestore;
        private System.Windows.Forms.Label lblSaveInfo;
        private System.Windows.Forms.StatusStrip StStrip;
        private System.ComponentModel.BackgroundWorker bkwLoading;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btLogView;
        private System.Windows.Forms.Button btOpenFolder;
        private System.Windows.Forms.ToolStripStatusLabel ststriplbl;
        private System.Windows.Forms.Button btSelRtFile;
        private System.Windows.Forms.TextBox txtRTFile;
        private System.Windows.Forms.CheckBox ChkUseRTdata;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoMerge;
        private System.Windows.Forms.RadioButton rdoOnly;
        private System.Windows.Forms.RadioButton rdoCurrent;
        private System.Windows.Forms.RadioButton rdoOld;
    }
}
