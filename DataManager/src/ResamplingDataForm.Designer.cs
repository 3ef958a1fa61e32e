namespace DataManager
{
    partial class ResamplingDataForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResamplingDataForm));
            this.tbSourceFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbResultFile = new System.Windows.Forms.TextBox();
            this.btnOpenSrcFile = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.s1tbDeltaA3 = new CommonLib.ExpTextBox();
            this.s1tbDeltaA2 = new CommonLib.ExpTextBox();
            this.s1tbDeltaA1 = new CommonLib.ExpTextBox();
            this.s1tbDeltaTemp = new CommonLib.ExpTextBox();
            this.s1tbDeltaI = new CommonLib.ExpTextBox();
            this.s1tbDeltaV = new CommonLib.ExpTextBox();
            this.s1tbDeltat = new CommonLib.TimeTextBox();
            this.chkbDeltaA3 = new System.Windows.Forms.CheckBox();
            this.chkbDeltaA2 = new System.Windows.Forms.CheckBox();
            this.chkbDeltaA1 = new System.Windows.Forms.CheckBox();
            this.chkbDeltaTemp = new System.Windows.Forms.CheckBox();
            this.chkbDeltaI = new System.Windows.Forms.CheckBox();
            this.chkbDeltaV = new System.Windows.Forms.CheckBox();
            this.chkbDeltat = new System.Windows.Forms.CheckBox();
            this.btnResampling = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.bgWorkerConvert = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnOpenResultFile = new System.Windows.Forms.Button();
            this.chkSampFirstPointEachStep = new System.Windows.Forms.CheckBox();
            this.chkSampLastPointEachStep = new System.Windows.Forms.CheckBox();
            this.ctmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiVisibleExtended = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.ctmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSourceFile
            // 
            resources.ApplyResources(this.tbSourceFile, "tbSourceFile");
            this.tbSourceFile.Name = "tbSourceFile";
            this.tbSourceFile.TextChanged += new System.EventHandler(this.tbSourceFile_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbResultFile
            // 
            resources.ApplyResources(this.tbResultFile, "tbResultFile");
            this.tbResultFile.Name = "tbResultFile";
            this.tbResultFile.ReadOnly = true;
            // 
            // btnOpenSrcFile
            // 
            resources.ApplyResources(this.btnOpenSrcFile, "btnOpenSrcFile");
            this.btnOpenSrcFile.Name = "btnOpenSrcFile";
            this.btnOpenSrcFile.UseVisualStyleBackColor = true;
            this.btnOpenSrcFile.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.s1tbDeltaA3);
            this.groupBox1.Controls.Add(this.s1tbDeltaA2);
            this.groupBox1.Controls.Add(this.s1tbDeltaA1);
            this.groupBox1.Controls.Add(this.s1tbDeltaTemp);
            this.groupBox1.Controls.Add(this.s1tbDeltaI);
            this.groupBox1.Controls.Add(this.s1tbDeltaV);
            this.groupBox1.Controls.Add(this.s1tbDeltat);
            this.groupBox1.Controls.Add(this.chkbDeltaA3);
            this.groupBox1.Controls.Add(this.chkbDeltaA2);
            this.groupBox1.Controls.Add(this.chkbDeltaA1);
            this.groupBox1.Controls.Add(this.chkbDeltaTemp);
            this.groupBox1.Controls.Add(this.chkbDeltaI);
            this.groupBox1.Controls.Add(this.chkbDeltaV);
            this.groupBox1.Controls.Add(this.chkbDeltat);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // s1tbDeltaA3
            // 
            resources.ApplyResources(this.s1tbDeltaA3, "s1tbDeltaA3");
            this.s1tbDeltaA3.Maximum = double.PositiveInfinity;
            this.s1tbDeltaA3.Minimum = double.NegativeInfinity;
            this.s1tbDeltaA3.Name = "s1tbDeltaA3";
            this.s1tbDeltaA3.Value = 0D;
            // 
            // s1tbDeltaA2
            // 
            resources.ApplyResources(this.s1tbDeltaA2, "s1tbDeltaA2");
            this.s1tbDeltaA2.Maximum = double.PositiveInfinity;
            this.s1tbDeltaA2.Minimum = double.NegativeInfinity;
            this.s1tbDeltaA2.Name = "s1tbDeltaA2";
            this.s1tbDeltaA2.Value = 0D;
            // 
            // s1tbDeltaA1
            // 
            resources.ApplyResources(this.s1tbDeltaA1, "s1tbDeltaA1");
            this.s1tbDeltaA1.Maximum = double.PositiveInfinity;
            this.s1tbDeltaA1.Minimum = double.NegativeInfinity;
            this.s1tbDeltaA1.Name = "s1tbDeltaA1";
            this.s1tbDeltaA1.Value = 0D;
            // 
            // s1tbDeltaTemp
            // 
            resources.ApplyResources(this.s1tbDeltaTemp, "s1tbDeltaTemp");
            this.s1tbDeltaTemp.Maximum = double.PositiveInfinity;
            this.s1tbDeltaTemp.Minimum = double.NegativeInfinity;
            this.s1tbDeltaTemp.Name = "s1tbDeltaTemp";
            this.s1tbDeltaTemp.Value = 0D;
            // 
            // s1tbDeltaI
            // 
            resources.ApplyResources(this.s1tbDeltaI, "s1tbDeltaI");
            this.s1tbDeltaI.Maximum = double.PositiveInfinity;
            this.s1tbDeltaI.Minimum = double.NegativeInfinity;
            this.s1tbDeltaI.Name = "s1tbDeltaI";
            this.s1tbDeltaI.Value = 0D;
            // 
            // s1tbDeltaV
            // 
            resources.ApplyResources(this.s1tbDeltaV, "s1tbDeltaV");
            this.s1tbDeltaV.Maximum = double.PositiveInfinity;
            this.s1tbDeltaV.Minimum = double.NegativeInfinity;
            this.s1tbDeltaV.Name = "s1tbDeltaV";
            this.s1tbDeltaV.Value = 0D;
            // 
            // s1tbDeltat
            // 
            resources.ApplyResources(this.s1tbDeltat, "s1tbDeltat");
            this.s1tbDeltat.Name = "s1tbDeltat";
            this.s1tbDeltat.TextType = default(CommonLib.TimeTextBox.eTextType);
            this.s1tbDeltat.UnitTime = 0D;
            this.s1tbDeltat.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // chkbDeltaA3
            // 
            resources.ApplyResources(this.chkbDeltaA3, "chkbDeltaA3");
            this.chkbDeltaA3.Name = "chkbDeltaA3";
            this.chkbDeltaA3.UseVisualStyleBackColor = true;
            this.chkbDeltaA3.CheckedChanged += new System.EventHandler(this.chkbDeltaX_CheckedChanged);
            // 
            // chkbDeltaA2
            // 
            resources.ApplyResources(this.chkbDeltaA2, "chkbDeltaA2");
            this.chkbDeltaA2.Name = "chkbDeltaA2";
            this.chkbDeltaA2.UseVisualStyleBackColor = true;
            this.chkbDeltaA2.CheckedChanged += new System.EventHandler(this.chkbDeltaX_CheckedChanged);
            // 
            // chkbDeltaA1
            // 
            resources.ApplyResources(this.chkbDeltaA1, "chkbDeltaA1");
            this.chkbDeltaA1.Name = "chkbDeltaA1";
            this.chkbDeltaA1.UseVisualStyleBackColor = true;
            this.chkbDeltaA1.CheckedChanged += new System.EventHandler(this.chkbDeltaX_CheckedChanged);
            // 
            // chkbDeltaTemp
            // 
            resources.ApplyResources(this.chkbDeltaTemp, "chkbDeltaTemp");
            this.chkbDeltaTemp.Name = "chkbDeltaTemp";
            this.chkbDeltaTemp.UseVisualStyleBackColor = true;
            this.chkbDeltaTemp.CheckedChanged += new System.EventHandler(this.chkbDeltaX_CheckedChanged);
            // 
            // chkbDeltaI
            // 
            resources.ApplyResources(this.chkbDeltaI, "chkbDeltaI");
            this.chkbDeltaI.Name = "chkbDeltaI";
            this.chkbDeltaI.UseVisualStyleBackColor = true;
            this.chkbDeltaI.CheckedChanged += new System.EventHandler(this.chkbDeltaX_CheckedChanged);
            // 
            // chkbDeltaV
            // 
            resources.ApplyResources(this.chkbDeltaV, "chkbDeltaV");
            this.chkbDeltaV.Name = "chkbDeltaV";
            this.chkbDeltaV.UseVisualStyleBackColor = true;
            this.chkbDeltaV.CheckedChanged += new System.EventHandler(this.chkbDeltaX_CheckedChanged);
            // 
            // chkbDeltat
            // 
            resources.ApplyResources(this.chkbDeltat, "chkbDeltat");
            this.chkbDeltat.Name = "chkbDeltat";
            this.chkbDeltat.UseVisualStyleBackColor = true;
            this.chkbDeltat.CheckedChanged += new System.EventHandler(this.chkbDeltaX_CheckedChanged);
            // 
            // btnResampling
            // 
            resources.ApplyResources(this.btnResampling, "btnResampling");
            this.btnResampling.Name = "btnResampling";
            this.btnResampling.UseVisualStyleBackColor = true;
            this.btnResampling.Click += new System.EventHandler(this.btnResampling_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bgWorkerConvert
            // 
            this.bgWorkerConvert.WorkerReportsProgress = true;
            this.bgWorkerConvert.WorkerSupportsCancellation = true;
            this.bgWorkerConvert.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerConvert_DoWork);
            this.bgWorkerConvert.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerConvert_ProgressChanged);
            this.bgWorkerConvert.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerConvert_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            resources.ApplyResources(this.tsslStatus, "tsslStatus");
            // 
            // btnOpenResultFile
            // 
            resources.ApplyResources(this.btnOpenResultFile, "btnOpenResultFile");
            this.btnOpenResultFile.Name = "btnOpenResultFile";
            this.btnOpenResultFile.UseVisualStyleBackColor = true;
            this.btnOpenResultFile.Click += new System.EventHandler(this.btnOpenResultFile_Click);
            // 
            // chkSampFirstPointEachStep
            // 
            resources.ApplyResources(this.chkSampFirstPointEachStep, "chkSampFirstPointEachStep");
            this.chkSampFirstPointEachStep.Name = "chkSampFirstPointEachStep";
            this.chkSampFirstPointEachStep.UseVisualStyleBackColor = true;
            // 
            // chkSampLastPointEachStep
            // 
            resources.ApplyResources(this.chkSampLastPointEachStep, "chkSampLastPointEachStep");
            this.chkSampLastPointEachStep.Name = "chkSampLastPointEachStep";
            this.chkSampLastPointEachStep.UseVisualStyleBackColor = true;
            // 
            // ctmsMenu
            // 
            this.ctmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVisibleExtended});
            this.ctmsMenu.Name = "ctmsMenu";
            resources.ApplyResources(this.ctmsMenu, "ctmsMenu");
            // 
            // tsmiVisibleExtended
            // 
            this.tsmiVisibleExtended.CheckOnClick = true;
            this.tsmiVisibleExtended.Name = "tsmiVisibleExtended";
            resources.ApplyResources(this.tsmiVisibleExtended, "tsmiVisibleExtended");
            this.tsmiVisibleExtended.Click += new System.EventHandler(this.visibleExtendedToolStripMenuItem_Click);
            // 
            // ResamplingDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.ctmsMenu;
            this.Controls.Add(this.chkSampLastPointEachStep);
            this.Controls.Add(this.chkSampFirstPointEachStep);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnResampling);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOpenResultFile);
            this.Controls.Add(this.btnOpenSrcFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbResultFile);
            this.Controls.Add(this.tbSourceFile);
            this.Name = "ResamplingDataForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ctmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbSourceFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbResultFile;
        private System.Windows.Forms.Button btnOpenSrcFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkbDeltat;
        private CommonLib.TimeTextBox s1tbDeltat;
        private System.Windows.Forms.CheckBox chkbDeltaA1;
        private System.Windows.Forms.CheckBox chkbDeltaTemp;
        private System.Windows.Forms.CheckBox chkbDeltaI;
        private System.Windows.Forms.CheckBox chkbDeltaV;
        private System.Windows.Forms.CheckBox chkbDeltaA3;
        private System.Windows.Forms.CheckBox chkbDeltaA2;
        private CommonLib.ExpTextBox s1tbDeltaA3;
        private CommonLib.ExpTextBox s1tbDeltaA2;
        private CommonLib.ExpTextBox s1tbDeltaA1;
        private CommonLib.ExpTextBox s1tbDeltaTemp;
        private CommonLib.ExpTextBox s1tbDeltaI;
        private CommonLib.ExpTextBox s1tbDeltaV;
        private System.Windows.Forms.Button btnResampling;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.BackgroundWorker bgWorkerConvert;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.Button btnOpenResultFile;
        private System.Windows.Forms.CheckBox chkSampFirstPointEachStep;
        private System.Windows.Forms.CheckBox chkSampLastPointEachStep;
        private System.Windows.Forms.ContextMenuStrip ctmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiVisibleExtended;
    }
}
