namespace DataManager
{
    partial class DataSplitForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSplitForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.fileListFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnOpenDataFile = new System.Windows.Forms.Button();
            this.btnStartConvert = new System.Windows.Forms.Button();
            this.btnStopConvert = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSavebyCycle = new System.Windows.Forms.CheckBox();
            this.tbCycRange = new System.Windows.Forms.TextBox();
            this.rbCycRange = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileListFlexGrid)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.fileListFlexGrid);
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // fileListFlexGrid
            // 
            resources.ApplyResources(this.fileListFlexGrid, "fileListFlexGrid");
            this.fileListFlexGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(66)))), ((int)(((byte)(40)))));
            this.fileListFlexGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fileListFlexGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.fileListFlexGrid.ForeColor = System.Drawing.Color.White;
            this.fileListFlexGrid.Name = "fileListFlexGrid";
            this.fileListFlexGrid.Rows.Count = 1;
            this.fileListFlexGrid.Rows.DefaultSize = 21;
            this.fileListFlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.fileListFlexGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;
            this.fileListFlexGrid.StyleInfo = resources.GetString("fileListFlexGrid.StyleInfo");
            this.toolTip.SetToolTip(this.fileListFlexGrid, resources.GetString("fileListFlexGrid.ToolTip"));
            this.fileListFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.fileListFlexGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fileListFlexGrid_OwnerDrawCell);
            this.fileListFlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fileListFlexGrid_CellButtonClick);
            // 
            // btnOpenDataFile
            // 
            resources.ApplyResources(this.btnOpenDataFile, "btnOpenDataFile");
            this.btnOpenDataFile.BackgroundImage = global::DataManager.Properties.Resources.Yellow_Folder;
            this.btnOpenDataFile.Name = "btnOpenDataFile";
            this.toolTip.SetToolTip(this.btnOpenDataFile, resources.GetString("btnOpenDataFile.ToolTip"));
            this.btnOpenDataFile.UseVisualStyleBackColor = true;
            this.btnOpenDataFile.Click += new System.EventHandler(this.tsbtnOpen_Click);
            // 
            // btnStartConvert
            // 
            resources.ApplyResources(this.btnStartConvert, "btnStartConvert");
            this.btnStartConvert.BackgroundImage = global::DataManager.Properties.Resources.istart;
            this.btnStartConvert.Name = "btnStartConvert";
            this.toolTip.SetToolTip(this.btnStartConvert, resources.GetString("btnStartConvert.ToolTip"));
            this.btnStartConvert.UseVisualStyleBackColor = true;
            this.btnStartConvert.Click += new System.EventHandler(this.tsbtnConvert_Click);
            // 
            // btnStopConvert
            // 
            resources.ApplyResources(this.btnStopConvert, "btnStopConvert");
            this.btnStopConvert.BackgroundImage = global::DataManager.Properties.Resources.istop;
            this.btnStopConvert.Name = "btnStopConvert";
            this.toolTip.SetToolTip(this.btnStopConvert, resources.GetString("btnStopConvert.ToolTip"));
            this.btnStopConvert.UseVisualStyleBackColor = true;
            this.btnStopConvert.Click += new System.EventHandler(this.tsbtnStop_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkSavebyCycle);
            this.groupBox1.Controls.Add(this.tbCycRange);
            this.groupBox1.Controls.Add(this.rbCycRange);
            this.groupBox1.Controls.Add(this.rbAll);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // chkSavebyCycle
            // 
            resources.ApplyResources(this.chkSavebyCycle, "chkSavebyCycle");
            this.chkSavebyCycle.Name = "chkSavebyCycle";
            this.toolTip.SetToolTip(this.chkSavebyCycle, resources.GetString("chkSavebyCycle.ToolTip"));
            this.chkSavebyCycle.UseVisualStyleBackColor = true;
            // 
            // tbCycRange
            // 
            resources.ApplyResources(this.tbCycRange, "tbCycRange");
            this.tbCycRange.Name = "tbCycRange";
            this.toolTip.SetToolTip(this.tbCycRange, resources.GetString("tbCycRange.ToolTip"));
            // 
            // rbCycRange
            // 
            resources.ApplyResources(this.rbCycRange, "rbCycRange");
            this.rbCycRange.Checked = true;
            this.rbCycRange.Name = "rbCycRange";
            this.rbCycRange.TabStop = true;
            this.toolTip.SetToolTip(this.rbCycRange, resources.GetString("rbCycRange.ToolTip"));
            this.rbCycRange.UseVisualStyleBackColor = true;
            this.rbCycRange.CheckedChanged += new System.EventHandler(this.rbCycRange_CheckedChanged);
            // 
            // rbAll
            // 
            resources.ApplyResources(this.rbAll, "rbAll");
            this.rbAll.Name = "rbAll";
            this.rbAll.TabStop = true;
            this.toolTip.SetToolTip(this.rbAll, resources.GetString("rbAll.ToolTip"));
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // DataSplitForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnStopConvert);
            this.Controls.Add(this.btnStartConvert);
            this.Controls.Add(this.btnOpenDataFile);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSplitForm";
            this.ShowIcon = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_DataConv_FormClosing);
            this.Load += new System.EventHandler(this.Form_DataConv_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileListFlexGrid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1FlexGrid.C1FlexGrid fileListFlexGrid;
        private System.Windows.Forms.Button btnOpenDataFile;
        private System.Windows.Forms.Button btnStartConvert;
        private System.Windows.Forms.Button btnStopConvert;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbCycRange;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.TextBox tbCycRange;
        private System.Windows.Forms.CheckBox chkSavebyCycle;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
