namespace WELNOVAN
{
    partial class frmDiffAnalysis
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiffAnalysis));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDataTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.voltageCurrentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cycleProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chargeProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dischargeProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.capacityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.differentialAnalysisChargeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.differentialAnalysisDischargeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.differentialAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.askToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useChargeCInsteadOfMAhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.smoothProgressBar = new UserControlLib.SmoothProgressBar();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpMeasData = new System.Windows.Forms.TabPage();
            this.niGraphInterActionBarMD = new UserControlLib.NiGraphInterActionBar();
            this.scGraphRawData = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.ctmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.interactionModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPropEditorIntActMode = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.rescaleToShowAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportClipboardToImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.exportAsCSVToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDataTypeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.voltageCurrentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.cycleProfileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.chargeProfileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dischargeProfileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.capacityToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.differentialAnalysisChargeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.differentialAnalysisDischargeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.scPlotMeaVolt = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.scPlotMeaCurr = new NationalInstruments.UI.ScatterPlot();
            this.yAxis2 = new NationalInstruments.UI.YAxis();
            this.legendMeasureData = new NationalInstruments.UI.WindowsForms.Legend();
            this.lgItemMeaVolt = new NationalInstruments.UI.LegendItem();
            this.lgItemMeaCurr = new NationalInstruments.UI.LegendItem();
            this.tpVoltProfile = new System.Windows.Forms.TabPage();
            this.niGraphInterActionBarVP = new UserControlLib.NiGraphInterActionBar();
            this.scGraphVoltProfile = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xyCursor3 = new NationalInstruments.UI.XYCursor();
            this.scPlotChgVP = new NationalInstruments.UI.ScatterPlot();
            this.xAxisVP = new NationalInstruments.UI.XAxis();
            this.yAxisVP = new NationalInstruments.UI.YAxis();
            this.xyCursor4 = new NationalInstruments.UI.XYCursor();
            this.scPlotDchgVP = new NationalInstruments.UI.ScatterPlot();
            this.btnVP3DPlot = new System.Windows.Forms.Button();
            this.legend2 = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItemChgVp = new NationalInstruments.UI.LegendItem();
            this.legendItemDchgVp = new NationalInstruments.UI.LegendItem();
            this.tpCapacity = new System.Windows.Forms.TabPage();
            this.niGraphInterActionBarCap = new UserControlLib.NiGraphInterActionBar();
            this.scGraphCapacity = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xyCursor5 = new NationalInstruments.UI.XYCursor();
            this.scPlotCapChg = new NationalInstruments.UI.ScatterPlot();
            this.capCycAxis = new NationalInstruments.UI.XAxis();
            this.yAxis4 = new NationalInstruments.UI.YAxis();
            this.xyCursor6 = new NationalInstruments.UI.XYCursor();
            this.scPlotCapDchg = new NationalInstruments.UI.ScatterPlot();
            this.legend3 = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItemCapChg = new NationalInstruments.UI.LegendItem();
            this.legendItemCapDchg = new NationalInstruments.UI.LegendItem();
            this.tpDiffCapa = new System.Windows.Forms.TabPage();
            this.niGraphInterActionBarDC = new UserControlLib.NiGraphInterActionBar();
            this.scGraphDiffCap = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xyCursor7 = new NationalInstruments.UI.XYCursor();
            this.scPlotChgDC = new NationalInstruments.UI.ScatterPlot();
            this.xAxisDC = new NationalInstruments.UI.XAxis();
            this.yAxisDC = new NationalInstruments.UI.YAxis();
            this.xyCursor8 = new NationalInstruments.UI.XYCursor();
            this.scPlotDchgDC = new NationalInstruments.UI.ScatterPlot();
            this.btnDC3DPlot = new System.Windows.Forms.Button();
            this.legend4 = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItemDiffCapChg = new NationalInstruments.UI.LegendItem();
            this.legendItemDiffCapDchg = new NationalInstruments.UI.LegendItem();
            this.tpDiffVolt = new System.Windows.Forms.TabPage();
            this.niGraphInterActionBarDV = new UserControlLib.NiGraphInterActionBar();
            this.scGraphDiffVolt = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xyCursor9 = new NationalInstruments.UI.XYCursor();
            this.scPlotChgDV = new NationalInstruments.UI.ScatterPlot();
            this.xAxisDV = new NationalInstruments.UI.XAxis();
            this.yAxisDV = new NationalInstruments.UI.YAxis();
            this.xyCursor10 = new NationalInstruments.UI.XYCursor();
            this.scPlotDchgDV = new NationalInstruments.UI.ScatterPlot();
            this.btnDV3DPlot = new System.Windows.Forms.Button();
            this.legend5 = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItemDiffVoltChg = new NationalInstruments.UI.LegendItem();
            this.legendItemDiffVoltDchg = new NationalInstruments.UI.LegendItem();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.bgworkerOpen = new System.ComponentModel.BackgroundWorker();
            this.label9 = new System.Windows.Forms.Label();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.btnDiffAnalysis = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.siUnitTextdV = new CommonLib.SIUnitTextBox();
            this.nudPostAvgFactor = new System.Windows.Forms.NumericUpDown();
            this.nudPreAvgFactor = new System.Windows.Forms.NumericUpDown();
            this.nudQo = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.lblQ0 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbCycList = new System.Windows.Forms.ListBox();
            this.btnCycleSelectAll = new System.Windows.Forms.Button();
            this.panelDA = new System.Windows.Forms.Panel();
            this.siunitTextMass = new CommonLib.SIUnitTextBox();
            this.ctmsPlot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viaiblePlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.lineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPropEditorLineColor = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.lineStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPropEditorLineWidth = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.lineWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPropEditorLineStyle = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.pointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPropEditorPointColor = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.pointSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPropEditorPointSize = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.pointStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPropEditorPointStyle = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.menuStripMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpMeasData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scGraphRawData)).BeginInit();
            this.ctmsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legendMeasureData)).BeginInit();
            this.tpVoltProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scGraphVoltProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend2)).BeginInit();
            this.tpCapacity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scGraphCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend3)).BeginInit();
            this.tpDiffCapa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scGraphDiffCap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend4)).BeginInit();
            this.tpDiffVolt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scGraphDiffVolt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend5)).BeginInit();
            this.statusStripMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPostAvgFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreAvgFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQo)).BeginInit();
            this.panelDA.SuspendLayout();
            this.ctmsPlot.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1102, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStrip1";
            this.menuStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStripMain_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(120, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportAsCSVToolStripMenuItem,
            this.toolStripSeparator2,
            this.differentialAnalysisToolStripMenuItem,
            this.toolStripSeparator3,
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            this.toolsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.toolsToolStripMenuItem_DropDownOpening);
            // 
            // exportAsCSVToolStripMenuItem
            // 
            this.exportAsCSVToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectDataTypeToolStripMenuItem,
            this.toolStripSeparator5,
            this.voltageCurrentToolStripMenuItem,
            this.toolStripSeparator6,
            this.cycleProfileToolStripMenuItem,
            this.chargeProfileToolStripMenuItem,
            this.dischargeProfileToolStripMenuItem,
            this.toolStripSeparator7,
            this.capacityToolStripMenuItem,
            this.toolStripSeparator8,
            this.differentialAnalysisChargeToolStripMenuItem,
            this.differentialAnalysisDischargeToolStripMenuItem});
            this.exportAsCSVToolStripMenuItem.Name = "exportAsCSVToolStripMenuItem";
            this.exportAsCSVToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.exportAsCSVToolStripMenuItem.Text = "Export as CSV";
            // 
            // selectDataTypeToolStripMenuItem
            // 
            this.selectDataTypeToolStripMenuItem.Name = "selectDataTypeToolStripMenuItem";
            this.selectDataTypeToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.selectDataTypeToolStripMenuItem.Text = "Select Data Type...";
            this.selectDataTypeToolStripMenuItem.Click += new System.EventHandler(this.selectDataTypeToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(323, 6);
            // 
            // voltageCurrentToolStripMenuItem
            // 
            this.voltageCurrentToolStripMenuItem.Name = "voltageCurrentToolStripMenuItem";
            this.voltageCurrentToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.voltageCurrentToolStripMenuItem.Tag = "";
            this.voltageCurrentToolStripMenuItem.Text = "Voltage && Current...";
            this.voltageCurrentToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(323, 6);
            // 
            // cycleProfileToolStripMenuItem
            // 
            this.cycleProfileToolStripMenuItem.Name = "cycleProfileToolStripMenuItem";
            this.cycleProfileToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.cycleProfileToolStripMenuItem.Text = "Cycle Profile...";
            this.cycleProfileToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem_Click);
            // 
            // chargeProfileToolStripMenuItem
            // 
            this.chargeProfileToolStripMenuItem.Name = "chargeProfileToolStripMenuItem";
            this.chargeProfileToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.chargeProfileToolStripMenuItem.Text = "Charge Profile...";
            this.chargeProfileToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem_Click);
            // 
            // dischargeProfileToolStripMenuItem
            // 
            this.dischargeProfileToolStripMenuItem.Name = "dischargeProfileToolStripMenuItem";
            this.dischargeProfileToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.dischargeProfileToolStripMenuItem.Text = "Discharge Profile...";
            this.dischargeProfileToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(323, 6);
            // 
            // capacityToolStripMenuItem
            // 
            this.capacityToolStripMenuItem.Name = "capacityToolStripMenuItem";
            this.capacityToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.capacityToolStripMenuItem.Text = "Capacity...";
            this.capacityToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(323, 6);
            // 
            // differentialAnalysisChargeToolStripMenuItem
            // 
            this.differentialAnalysisChargeToolStripMenuItem.Name = "differentialAnalysisChargeToolStripMenuItem";
            this.differentialAnalysisChargeToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.differentialAnalysisChargeToolStripMenuItem.Text = "Differential Analysis @ Charge...";
            this.differentialAnalysisChargeToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem_Click);
            // 
            // differentialAnalysisDischargeToolStripMenuItem
            // 
            this.differentialAnalysisDischargeToolStripMenuItem.Name = "differentialAnalysisDischargeToolStripMenuItem";
            this.differentialAnalysisDischargeToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.differentialAnalysisDischargeToolStripMenuItem.Text = "Differential Analysis @ Discharge...";
            this.differentialAnalysisDischargeToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(218, 6);
            // 
            // differentialAnalysisToolStripMenuItem
            // 
            this.differentialAnalysisToolStripMenuItem.Name = "differentialAnalysisToolStripMenuItem";
            this.differentialAnalysisToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.differentialAnalysisToolStripMenuItem.Text = "Differential Analysis";
            this.differentialAnalysisToolStripMenuItem.Visible = false;
            this.differentialAnalysisToolStripMenuItem.Click += new System.EventHandler(this.btnDiffAnalysis_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(218, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.askToolStripMenuItem,
            this.useChargeCInsteadOfMAhToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // askToolStripMenuItem
            // 
            this.askToolStripMenuItem.Name = "askToolStripMenuItem";
            this.askToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.askToolStripMenuItem.Text = "Ask aux data in opening file?";
            this.askToolStripMenuItem.Visible = false;
            // 
            // useChargeCInsteadOfMAhToolStripMenuItem
            // 
            this.useChargeCInsteadOfMAhToolStripMenuItem.CheckOnClick = true;
            this.useChargeCInsteadOfMAhToolStripMenuItem.Name = "useChargeCInsteadOfMAhToolStripMenuItem";
            this.useChargeCInsteadOfMAhToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.useChargeCInsteadOfMAhToolStripMenuItem.Text = "Use charge(C) instead of capacity(mAh)?";
            this.useChargeCInsteadOfMAhToolStripMenuItem.Click += new System.EventHandler(this.useChargeCInsteadOfMAhToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.smoothProgressBar);
            this.panel1.Controls.Add(this.tbFileName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(8, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(314, 162);
            this.panel1.TabIndex = 1;
            // 
            // smoothProgressBar
            // 
            this.smoothProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.smoothProgressBar.Caption = "";
            this.smoothProgressBar.CaptionVisible = true;
            this.smoothProgressBar.Location = new System.Drawing.Point(16, 97);
            this.smoothProgressBar.Maximum = 100;
            this.smoothProgressBar.Minimum = 0;
            this.smoothProgressBar.Name = "smoothProgressBar";
            this.smoothProgressBar.ProgressBarColor = System.Drawing.Color.LightSlateGray;
            this.smoothProgressBar.Size = new System.Drawing.Size(283, 54);
            this.smoothProgressBar.TabIndex = 101;
            this.smoothProgressBar.Value = 0;
            // 
            // tbFileName
            // 
            this.tbFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFileName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbFileName.Location = new System.Drawing.Point(18, 22);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ReadOnly = true;
            this.tbFileName.Size = new System.Drawing.Size(69, 22);
            this.tbFileName.TabIndex = 100;
            this.tbFileName.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "File Name";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(186, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 40);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tcMain
            // 
            this.tcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcMain.Controls.Add(this.tpMeasData);
            this.tcMain.Controls.Add(this.tpVoltProfile);
            this.tcMain.Controls.Add(this.tpCapacity);
            this.tcMain.Controls.Add(this.tpDiffCapa);
            this.tcMain.Controls.Add(this.tpDiffVolt);
            this.tcMain.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcMain.Location = new System.Drawing.Point(328, 33);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(767, 510);
            this.tcMain.TabIndex = 2;
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tpMeasData
            // 
            this.tpMeasData.Controls.Add(this.niGraphInterActionBarMD);
            this.tpMeasData.Controls.Add(this.legendMeasureData);
            this.tpMeasData.Controls.Add(this.scGraphRawData);
            this.tpMeasData.Location = new System.Drawing.Point(4, 23);
            this.tpMeasData.Name = "tpMeasData";
            this.tpMeasData.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeasData.Size = new System.Drawing.Size(759, 483);
            this.tpMeasData.TabIndex = 0;
            this.tpMeasData.Text = "Measured Data";
            this.tpMeasData.UseVisualStyleBackColor = true;
            // 
            // niGraphInterActionBarMD
            // 
            this.niGraphInterActionBarMD.BackColor = System.Drawing.Color.Transparent;
            this.niGraphInterActionBarMD.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.niGraphInterActionBarMD.Location = new System.Drawing.Point(11, 17);
            this.niGraphInterActionBarMD.Name = "niGraphInterActionBarMD";
            this.niGraphInterActionBarMD.PlotTypeIndex = 0;
            this.niGraphInterActionBarMD.ScGraph = this.scGraphRawData;
            this.niGraphInterActionBarMD.Size = new System.Drawing.Size(256, 34);
            this.niGraphInterActionBarMD.TabIndex = 5;
            // 
            // scGraphRawData
            // 
            this.scGraphRawData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scGraphRawData.ContextMenuStrip = this.ctmsMain;
            this.scGraphRawData.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1,
            this.xyCursor2});
            this.scGraphRawData.Location = new System.Drawing.Point(12, 70);
            this.scGraphRawData.Name = "scGraphRawData";
            this.scGraphRawData.PlotAreaColor = System.Drawing.Color.White;
            this.scGraphRawData.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scPlotMeaVolt,
            this.scPlotMeaCurr});
            this.scGraphRawData.SelectionColor = System.Drawing.Color.Black;
            this.scGraphRawData.Size = new System.Drawing.Size(732, 400);
            this.scGraphRawData.TabIndex = 3;
            this.scGraphRawData.UseColorGenerator = true;
            this.scGraphRawData.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.scGraphRawData.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1,
            this.yAxis2});
            this.scGraphRawData.ZoomAnimation = false;
            // 
            // ctmsMain
            // 
            this.ctmsMain.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.interactionModeToolStripMenuItem,
            this.rescaleToShowAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.exportClipboardToImageToolStripMenuItem,
            this.toolStripSeparator11,
            this.exportAsCSVToolStripMenuItem1});
            this.ctmsMain.Name = "contextMenuStrip1";
            this.ctmsMain.Size = new System.Drawing.Size(229, 104);
            this.ctmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.ctmsMain_Opening);
            // 
            // interactionModeToolStripMenuItem
            // 
            this.interactionModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPropEditorIntActMode});
            this.interactionModeToolStripMenuItem.Name = "interactionModeToolStripMenuItem";
            this.interactionModeToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.interactionModeToolStripMenuItem.Text = "Interaction Mode";
            this.interactionModeToolStripMenuItem.Visible = false;
            // 
            // tsPropEditorIntActMode
            // 
            this.tsPropEditorIntActMode.AutoSize = false;
            this.tsPropEditorIntActMode.Name = "tsPropEditorIntActMode";
            this.tsPropEditorIntActMode.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Graphical;
            this.tsPropEditorIntActMode.Size = new System.Drawing.Size(120, 22);
            // 
            // rescaleToShowAllToolStripMenuItem
            // 
            this.rescaleToShowAllToolStripMenuItem.Name = "rescaleToShowAllToolStripMenuItem";
            this.rescaleToShowAllToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.rescaleToShowAllToolStripMenuItem.Text = "Reset Zoom/Pan";
            this.rescaleToShowAllToolStripMenuItem.Click += new System.EventHandler(this.rescaleToShowAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(225, 6);
            // 
            // exportClipboardToImageToolStripMenuItem
            // 
            this.exportClipboardToImageToolStripMenuItem.Name = "exportClipboardToImageToolStripMenuItem";
            this.exportClipboardToImageToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.exportClipboardToImageToolStripMenuItem.Text = "Export Clipboard Image";
            this.exportClipboardToImageToolStripMenuItem.Click += new System.EventHandler(this.exportClipboardToImageToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(225, 6);
            // 
            // exportAsCSVToolStripMenuItem1
            // 
            this.exportAsCSVToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectDataTypeToolStripMenuItem1,
            this.toolStripSeparator12,
            this.voltageCurrentToolStripMenuItem1,
            this.toolStripSeparator13,
            this.cycleProfileToolStripMenuItem1,
            this.chargeProfileToolStripMenuItem1,
            this.dischargeProfileToolStripMenuItem1,
            this.toolStripSeparator14,
            this.capacityToolStripMenuItem1,
            this.toolStripSeparator15,
            this.differentialAnalysisChargeToolStripMenuItem1,
            this.differentialAnalysisDischargeToolStripMenuItem1});
            this.exportAsCSVToolStripMenuItem1.Name = "exportAsCSVToolStripMenuItem1";
            this.exportAsCSVToolStripMenuItem1.Size = new System.Drawing.Size(228, 22);
            this.exportAsCSVToolStripMenuItem1.Text = "Export as CSV";
            // 
            // selectDataTypeToolStripMenuItem1
            // 
            this.selectDataTypeToolStripMenuItem1.Name = "selectDataTypeToolStripMenuItem1";
            this.selectDataTypeToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.selectDataTypeToolStripMenuItem1.Text = "Select Data Type...";
            this.selectDataTypeToolStripMenuItem1.Click += new System.EventHandler(this.selectDataTypeToolStripMenuItem1_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(323, 6);
            // 
            // voltageCurrentToolStripMenuItem1
            // 
            this.voltageCurrentToolStripMenuItem1.Name = "voltageCurrentToolStripMenuItem1";
            this.voltageCurrentToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.voltageCurrentToolStripMenuItem1.Tag = "";
            this.voltageCurrentToolStripMenuItem1.Text = "Voltage && Current...";
            this.voltageCurrentToolStripMenuItem1.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem1_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(323, 6);
            // 
            // cycleProfileToolStripMenuItem1
            // 
            this.cycleProfileToolStripMenuItem1.Name = "cycleProfileToolStripMenuItem1";
            this.cycleProfileToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.cycleProfileToolStripMenuItem1.Text = "Cycle Profile...";
            this.cycleProfileToolStripMenuItem1.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem1_Click);
            // 
            // chargeProfileToolStripMenuItem1
            // 
            this.chargeProfileToolStripMenuItem1.Name = "chargeProfileToolStripMenuItem1";
            this.chargeProfileToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.chargeProfileToolStripMenuItem1.Text = "Charge Profile...";
            this.chargeProfileToolStripMenuItem1.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem1_Click);
            // 
            // dischargeProfileToolStripMenuItem1
            // 
            this.dischargeProfileToolStripMenuItem1.Name = "dischargeProfileToolStripMenuItem1";
            this.dischargeProfileToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.dischargeProfileToolStripMenuItem1.Text = "Discharge Profile...";
            this.dischargeProfileToolStripMenuItem1.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem1_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(323, 6);
            // 
            // capacityToolStripMenuItem1
            // 
            this.capacityToolStripMenuItem1.Name = "capacityToolStripMenuItem1";
            this.capacityToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.capacityToolStripMenuItem1.Text = "Capacity...";
            this.capacityToolStripMenuItem1.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem1_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(323, 6);
            // 
            // differentialAnalysisChargeToolStripMenuItem1
            // 
            this.differentialAnalysisChargeToolStripMenuItem1.Name = "differentialAnalysisChargeToolStripMenuItem1";
            this.differentialAnalysisChargeToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.differentialAnalysisChargeToolStripMenuItem1.Text = "Differential Analysis @ Charge...";
            this.differentialAnalysisChargeToolStripMenuItem1.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem1_Click);
            // 
            // differentialAnalysisDischargeToolStripMenuItem1
            // 
            this.differentialAnalysisDischargeToolStripMenuItem1.Name = "differentialAnalysisDischargeToolStripMenuItem1";
            this.differentialAnalysisDischargeToolStripMenuItem1.Size = new System.Drawing.Size(326, 22);
            this.differentialAnalysisDischargeToolStripMenuItem1.Text = "Differential Analysis @ Discharge...";
            this.differentialAnalysisDischargeToolStripMenuItem1.Click += new System.EventHandler(this.ExportCsvToolStripMenuItem1_Click);
            // 
            // xyCursor1
            // 
            this.xyCursor1.Color = System.Drawing.Color.Red;
            this.xyCursor1.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor1.LabelVisible = true;
            this.xyCursor1.Plot = this.scPlotMeaVolt;
            this.xyCursor1.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor1.Visible = false;
            // 
            // scPlotMeaVolt
            // 
            this.scPlotMeaVolt.LineColor = System.Drawing.Color.Red;
            this.scPlotMeaVolt.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotMeaVolt.LineWidth = 2F;
            this.scPlotMeaVolt.PointColor = System.Drawing.Color.Red;
            this.scPlotMeaVolt.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotMeaVolt.SmoothUpdates = true;
            this.scPlotMeaVolt.XAxis = this.xAxis1;
            this.scPlotMeaVolt.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Time";
            this.xAxis1.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxis1.MajorDivisions.GridVisible = true;
            this.xAxis1.MajorDivisions.Interval = 2.5D;
            this.xAxis1.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.DateTime, "E:hh\\:mm\\:ss\\.fff");
            this.xAxis1.MajorDivisions.TickLength = 3F;
            this.xAxis1.MinorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxis1.MinorDivisions.Interval = 2.5D;
            this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 50D);
            // 
            // yAxis1
            // 
            this.yAxis1.Caption = "Voltage [V]";
            this.yAxis1.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.yAxis1.MajorDivisions.GridVisible = true;
            this.yAxis1.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "s");
            this.yAxis1.Range = new NationalInstruments.UI.Range(2.6D, 4.4D);
            // 
            // xyCursor2
            // 
            this.xyCursor2.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor2.LabelVisible = true;
            this.xyCursor2.Plot = this.scPlotMeaCurr;
            this.xyCursor2.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor2.Visible = false;
            // 
            // scPlotMeaCurr
            // 
            this.scPlotMeaCurr.LineColor = System.Drawing.Color.Blue;
            this.scPlotMeaCurr.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotMeaCurr.LineWidth = 2F;
            this.scPlotMeaCurr.PointColor = System.Drawing.Color.Blue;
            this.scPlotMeaCurr.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotMeaCurr.SmoothUpdates = true;
            this.scPlotMeaCurr.XAxis = this.xAxis1;
            this.scPlotMeaCurr.YAxis = this.yAxis2;
            // 
            // yAxis2
            // 
            this.yAxis2.Caption = "Current [A]";
            this.yAxis2.CaptionPosition = NationalInstruments.UI.YAxisPosition.Right;
            this.yAxis2.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "s");
            this.yAxis2.Position = NationalInstruments.UI.YAxisPosition.Right;
            // 
            // legendMeasureData
            // 
            this.legendMeasureData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.legendMeasureData.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.lgItemMeaVolt,
            this.lgItemMeaCurr});
            this.legendMeasureData.ItemSize = new System.Drawing.Size(28, 20);
            this.legendMeasureData.Location = new System.Drawing.Point(638, 11);
            this.legendMeasureData.Name = "legendMeasureData";
            this.legendMeasureData.Size = new System.Drawing.Size(100, 52);
            this.legendMeasureData.TabIndex = 4;
            this.legendMeasureData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.legend_MouseDown);
            // 
            // lgItemMeaVolt
            // 
            this.lgItemMeaVolt.Source = this.scPlotMeaVolt;
            this.lgItemMeaVolt.Text = "Voltage";
            // 
            // lgItemMeaCurr
            // 
            this.lgItemMeaCurr.Source = this.scPlotMeaCurr;
            this.lgItemMeaCurr.Text = "Current";
            // 
            // tpVoltProfile
            // 
            this.tpVoltProfile.Controls.Add(this.niGraphInterActionBarVP);
            this.tpVoltProfile.Controls.Add(this.btnVP3DPlot);
            this.tpVoltProfile.Controls.Add(this.legend2);
            this.tpVoltProfile.Controls.Add(this.scGraphVoltProfile);
            this.tpVoltProfile.Location = new System.Drawing.Point(4, 23);
            this.tpVoltProfile.Name = "tpVoltProfile";
            this.tpVoltProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tpVoltProfile.Size = new System.Drawing.Size(759, 483);
            this.tpVoltProfile.TabIndex = 1;
            this.tpVoltProfile.Text = "Voltage Profile";
            this.tpVoltProfile.UseVisualStyleBackColor = true;
            // 
            // niGraphInterActionBarVP
            // 
            this.niGraphInterActionBarVP.BackColor = System.Drawing.Color.Transparent;
            this.niGraphInterActionBarVP.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.niGraphInterActionBarVP.Location = new System.Drawing.Point(11, 17);
            this.niGraphInterActionBarVP.Name = "niGraphInterActionBarVP";
            this.niGraphInterActionBarVP.PlotTypeIndex = 0;
            this.niGraphInterActionBarVP.ScGraph = this.scGraphVoltProfile;
            this.niGraphInterActionBarVP.Size = new System.Drawing.Size(256, 34);
            this.niGraphInterActionBarVP.TabIndex = 11;
            // 
            // scGraphVoltProfile
            // 
            this.scGraphVoltProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scGraphVoltProfile.ContextMenuStrip = this.ctmsMain;
            this.scGraphVoltProfile.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor3,
            this.xyCursor4});
            this.scGraphVoltProfile.Location = new System.Drawing.Point(12, 70);
            this.scGraphVoltProfile.Name = "scGraphVoltProfile";
            this.scGraphVoltProfile.PlotAreaColor = System.Drawing.Color.White;
            this.scGraphVoltProfile.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scPlotChgVP,
            this.scPlotDchgVP});
            this.scGraphVoltProfile.SelectionColor = System.Drawing.Color.Black;
            this.scGraphVoltProfile.Size = new System.Drawing.Size(732, 400);
            this.scGraphVoltProfile.TabIndex = 8;
            this.scGraphVoltProfile.UseColorGenerator = true;
            this.scGraphVoltProfile.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxisVP});
            this.scGraphVoltProfile.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisVP});
            this.scGraphVoltProfile.ZoomAnimation = false;
            // 
            // xyCursor3
            // 
            this.xyCursor3.Color = System.Drawing.Color.Red;
            this.xyCursor3.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor3.LabelVisible = true;
            this.xyCursor3.Plot = this.scPlotChgVP;
            this.xyCursor3.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor3.Visible = false;
            // 
            // scPlotChgVP
            // 
            this.scPlotChgVP.LineColor = System.Drawing.Color.Red;
            this.scPlotChgVP.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotChgVP.LineWidth = 2F;
            this.scPlotChgVP.PointColor = System.Drawing.Color.Red;
            this.scPlotChgVP.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotChgVP.ProcessSpecialValues = true;
            this.scPlotChgVP.SmoothUpdates = true;
            this.scPlotChgVP.XAxis = this.xAxisVP;
            this.scPlotChgVP.YAxis = this.yAxisVP;
            // 
            // xAxisVP
            // 
            this.xAxisVP.Caption = "Specific Capacity [mAh/g]";
            this.xAxisVP.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxisVP.MajorDivisions.GridVisible = true;
            this.xAxisVP.MajorDivisions.Interval = 2.5D;
            this.xAxisVP.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0.###");
            this.xAxisVP.MajorDivisions.TickLength = 3F;
            this.xAxisVP.MinorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxisVP.MinorDivisions.Interval = 2.5D;
            this.xAxisVP.Range = new NationalInstruments.UI.Range(0D, 35D);
            // 
            // yAxisVP
            // 
            this.yAxisVP.Caption = "Voltage [V]";
            this.yAxisVP.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.yAxisVP.MajorDivisions.GridVisible = true;
            this.yAxisVP.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0.###");
            this.yAxisVP.Range = new NationalInstruments.UI.Range(-0.25D, 3.25D);
            // 
            // xyCursor4
            // 
            this.xyCursor4.LabelVisible = true;
            this.xyCursor4.Plot = this.scPlotDchgVP;
            this.xyCursor4.Visible = false;
            // 
            // scPlotDchgVP
            // 
            this.scPlotDchgVP.LineColor = System.Drawing.Color.Blue;
            this.scPlotDchgVP.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotDchgVP.LineWidth = 2F;
            this.scPlotDchgVP.PointColor = System.Drawing.Color.Blue;
            this.scPlotDchgVP.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotDchgVP.ProcessSpecialValues = true;
            this.scPlotDchgVP.SmoothUpdates = true;
            this.scPlotDchgVP.XAxis = this.xAxisVP;
            this.scPlotDchgVP.YAxis = this.yAxisVP;
            // 
            // btnVP3DPlot
            // 
            this.btnVP3DPlot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVP3DPlot.BackgroundImage")));
            this.btnVP3DPlot.Location = new System.Drawing.Point(297, 20);
            this.btnVP3DPlot.Name = "btnVP3DPlot";
            this.btnVP3DPlot.Size = new System.Drawing.Size(28, 28);
            this.btnVP3DPlot.TabIndex = 10;
            this.btnVP3DPlot.UseVisualStyleBackColor = true;
            this.btnVP3DPlot.Click += new System.EventHandler(this.btnVP3DPlot_Click);
            // 
            // legend2
            // 
            this.legend2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.legend2.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItemChgVp,
            this.legendItemDchgVp});
            this.legend2.ItemSize = new System.Drawing.Size(28, 20);
            this.legend2.Location = new System.Drawing.Point(644, 12);
            this.legend2.Name = "legend2";
            this.legend2.Size = new System.Drawing.Size(100, 52);
            this.legend2.TabIndex = 9;
            this.legend2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.legend_MouseDown);
            // 
            // legendItemChgVp
            // 
            this.legendItemChgVp.Source = this.scPlotChgVP;
            this.legendItemChgVp.Text = "Charge";
            // 
            // legendItemDchgVp
            // 
            this.legendItemDchgVp.Source = this.scPlotDchgVP;
            this.legendItemDchgVp.Text = "Discharge";
            // 
            // tpCapacity
            // 
            this.tpCapacity.Controls.Add(this.niGraphInterActionBarCap);
            this.tpCapacity.Controls.Add(this.legend3);
            this.tpCapacity.Controls.Add(this.scGraphCapacity);
            this.tpCapacity.Location = new System.Drawing.Point(4, 23);
            this.tpCapacity.Name = "tpCapacity";
            this.tpCapacity.Size = new System.Drawing.Size(759, 483);
            this.tpCapacity.TabIndex = 2;
            this.tpCapacity.Text = "Capacity";
            this.tpCapacity.UseVisualStyleBackColor = true;
            // 
            // niGraphInterActionBarCap
            // 
            this.niGraphInterActionBarCap.BackColor = System.Drawing.Color.Transparent;
            this.niGraphInterActionBarCap.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.niGraphInterActionBarCap.Location = new System.Drawing.Point(11, 17);
            this.niGraphInterActionBarCap.Name = "niGraphInterActionBarCap";
            this.niGraphInterActionBarCap.PlotTypeIndex = 0;
            this.niGraphInterActionBarCap.ScGraph = this.scGraphCapacity;
            this.niGraphInterActionBarCap.Size = new System.Drawing.Size(256, 34);
            this.niGraphInterActionBarCap.TabIndex = 12;
            // 
            // scGraphCapacity
            // 
            this.scGraphCapacity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scGraphCapacity.ContextMenuStrip = this.ctmsMain;
            this.scGraphCapacity.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor5,
            this.xyCursor6});
            this.scGraphCapacity.Location = new System.Drawing.Point(12, 70);
            this.scGraphCapacity.Name = "scGraphCapacity";
            this.scGraphCapacity.PlotAreaColor = System.Drawing.Color.White;
            this.scGraphCapacity.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scPlotCapChg,
            this.scPlotCapDchg});
            this.scGraphCapacity.SelectionColor = System.Drawing.Color.Black;
            this.scGraphCapacity.Size = new System.Drawing.Size(732, 400);
            this.scGraphCapacity.TabIndex = 8;
            this.scGraphCapacity.UseColorGenerator = true;
            this.scGraphCapacity.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.capCycAxis});
            this.scGraphCapacity.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis4});
            this.scGraphCapacity.ZoomAnimation = false;
            // 
            // xyCursor5
            // 
            this.xyCursor5.Color = System.Drawing.Color.Red;
            this.xyCursor5.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor5.LabelVisible = true;
            this.xyCursor5.Plot = this.scPlotCapChg;
            this.xyCursor5.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor5.Visible = false;
            // 
            // scPlotCapChg
            // 
            this.scPlotCapChg.LineColor = System.Drawing.Color.Red;
            this.scPlotCapChg.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotCapChg.LineWidth = 2F;
            this.scPlotCapChg.PointColor = System.Drawing.Color.Red;
            this.scPlotCapChg.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotCapChg.SmoothUpdates = true;
            this.scPlotCapChg.XAxis = this.capCycAxis;
            this.scPlotCapChg.YAxis = this.yAxis4;
            // 
            // capCycAxis
            // 
            this.capCycAxis.Caption = "Cycle";
            this.capCycAxis.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.capCycAxis.MajorDivisions.GridVisible = true;
            this.capCycAxis.MajorDivisions.Interval = 2.5D;
            this.capCycAxis.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0.###");
            this.capCycAxis.MajorDivisions.TickLength = 3F;
            this.capCycAxis.MinorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.capCycAxis.MinorDivisions.Interval = 2.5D;
            this.capCycAxis.Mode = NationalInstruments.UI.AxisMode.AutoScaleExact;
            this.capCycAxis.Range = new NationalInstruments.UI.Range(0D, 50D);
            // 
            // yAxis4
            // 
            this.yAxis4.Caption = "Specific Capacity [mAh/g]";
            this.yAxis4.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.yAxis4.MajorDivisions.GridVisible = true;
            this.yAxis4.Range = new NationalInstruments.UI.Range(2.6D, 4.4D);
            // 
            // xyCursor6
            // 
            this.xyCursor6.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor6.LabelVisible = true;
            this.xyCursor6.Plot = this.scPlotCapDchg;
            this.xyCursor6.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor6.Visible = false;
            // 
            // scPlotCapDchg
            // 
            this.scPlotCapDchg.LineColor = System.Drawing.Color.Blue;
            this.scPlotCapDchg.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotCapDchg.LineWidth = 2F;
            this.scPlotCapDchg.PointColor = System.Drawing.Color.Blue;
            this.scPlotCapDchg.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotCapDchg.SmoothUpdates = true;
            this.scPlotCapDchg.XAxis = this.capCycAxis;
            this.scPlotCapDchg.YAxis = this.yAxis4;
            // 
            // legend3
            // 
            this.legend3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.legend3.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItemCapChg,
            this.legendItemCapDchg});
            this.legend3.ItemSize = new System.Drawing.Size(28, 20);
            this.legend3.Location = new System.Drawing.Point(644, 12);
            this.legend3.Name = "legend3";
            this.legend3.Size = new System.Drawing.Size(100, 52);
            this.legend3.TabIndex = 9;
            this.legend3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.legend_MouseDown);
            // 
            // legendItemCapChg
            // 
            this.legendItemCapChg.Source = this.scPlotCapChg;
            this.legendItemCapChg.Text = "Charge";
            // 
            // legendItemCapDchg
            // 
            this.legendItemCapDchg.Source = this.scPlotCapDchg;
            this.legendItemCapDchg.Text = "Discharge";
            // 
            // tpDiffCapa
            // 
            this.tpDiffCapa.Controls.Add(this.niGraphInterActionBarDC);
            this.tpDiffCapa.Controls.Add(this.btnDC3DPlot);
            this.tpDiffCapa.Controls.Add(this.legend4);
            this.tpDiffCapa.Controls.Add(this.scGraphDiffCap);
            this.tpDiffCapa.Location = new System.Drawing.Point(4, 23);
            this.tpDiffCapa.Name = "tpDiffCapa";
            this.tpDiffCapa.Size = new System.Drawing.Size(759, 483);
            this.tpDiffCapa.TabIndex = 3;
            this.tpDiffCapa.Text = "Differential Capacity";
            this.tpDiffCapa.UseVisualStyleBackColor = true;
            // 
            // niGraphInterActionBarDC
            // 
            this.niGraphInterActionBarDC.BackColor = System.Drawing.Color.Transparent;
            this.niGraphInterActionBarDC.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.niGraphInterActionBarDC.Location = new System.Drawing.Point(11, 17);
            this.niGraphInterActionBarDC.Name = "niGraphInterActionBarDC";
            this.niGraphInterActionBarDC.PlotTypeIndex = 0;
            this.niGraphInterActionBarDC.ScGraph = this.scGraphDiffCap;
            this.niGraphInterActionBarDC.Size = new System.Drawing.Size(256, 34);
            this.niGraphInterActionBarDC.TabIndex = 19;
            // 
            // scGraphDiffCap
            // 
            this.scGraphDiffCap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scGraphDiffCap.ContextMenuStrip = this.ctmsMain;
            this.scGraphDiffCap.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor7,
            this.xyCursor8});
            this.scGraphDiffCap.Location = new System.Drawing.Point(12, 70);
            this.scGraphDiffCap.Name = "scGraphDiffCap";
            this.scGraphDiffCap.PlotAreaColor = System.Drawing.Color.White;
            this.scGraphDiffCap.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scPlotChgDC,
            this.scPlotDchgDC});
            this.scGraphDiffCap.SelectionColor = System.Drawing.Color.Black;
            this.scGraphDiffCap.Size = new System.Drawing.Size(732, 400);
            this.scGraphDiffCap.TabIndex = 14;
            this.scGraphDiffCap.UseColorGenerator = true;
            this.scGraphDiffCap.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxisDC});
            this.scGraphDiffCap.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisDC});
            this.scGraphDiffCap.ZoomAnimation = false;
            // 
            // xyCursor7
            // 
            this.xyCursor7.Color = System.Drawing.Color.Red;
            this.xyCursor7.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor7.LabelVisible = true;
            this.xyCursor7.Plot = this.scPlotChgDC;
            this.xyCursor7.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor7.Visible = false;
            // 
            // scPlotChgDC
            // 
            this.scPlotChgDC.LineColor = System.Drawing.Color.Red;
            this.scPlotChgDC.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotChgDC.LineWidth = 2F;
            this.scPlotChgDC.PointColor = System.Drawing.Color.Red;
            this.scPlotChgDC.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotChgDC.ProcessSpecialValues = true;
            this.scPlotChgDC.SmoothUpdates = true;
            this.scPlotChgDC.XAxis = this.xAxisDC;
            this.scPlotChgDC.YAxis = this.yAxisDC;
            // 
            // xAxisDC
            // 
            this.xAxisDC.Caption = "Voltage [V]";
            this.xAxisDC.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxisDC.MajorDivisions.GridVisible = true;
            this.xAxisDC.MajorDivisions.Interval = 2.5D;
            this.xAxisDC.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0.###");
            this.xAxisDC.MajorDivisions.TickLength = 3F;
            this.xAxisDC.MinorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxisDC.MinorDivisions.Interval = 2.5D;
            this.xAxisDC.Range = new NationalInstruments.UI.Range(0D, 35D);
            // 
            // yAxisDC
            // 
            this.yAxisDC.Caption = "1/Qo * dQ / dV [1/V]";
            this.yAxisDC.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.yAxisDC.MajorDivisions.GridVisible = true;
            this.yAxisDC.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0.###");
            this.yAxisDC.Range = new NationalInstruments.UI.Range(-0.25D, 3.25D);
            // 
            // xyCursor8
            // 
            this.xyCursor8.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor8.LabelVisible = true;
            this.xyCursor8.Plot = this.scPlotDchgDC;
            this.xyCursor8.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor8.Visible = false;
            // 
            // scPlotDchgDC
            // 
            this.scPlotDchgDC.LineColor = System.Drawing.Color.Blue;
            this.scPlotDchgDC.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotDchgDC.LineWidth = 2F;
            this.scPlotDchgDC.PointColor = System.Drawing.Color.Blue;
            this.scPlotDchgDC.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotDchgDC.ProcessSpecialValues = true;
            this.scPlotDchgDC.SmoothUpdates = true;
            this.scPlotDchgDC.XAxis = this.xAxisDC;
            this.scPlotDchgDC.YAxis = this.yAxisDC;
            // 
            // btnDC3DPlot
            // 
            this.btnDC3DPlot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDC3DPlot.BackgroundImage")));
            this.btnDC3DPlot.Location = new System.Drawing.Point(297, 20);
            this.btnDC3DPlot.Name = "btnDC3DPlot";
            this.btnDC3DPlot.Size = new System.Drawing.Size(28, 28);
            this.btnDC3DPlot.TabIndex = 18;
            this.btnDC3DPlot.UseVisualStyleBackColor = true;
            this.btnDC3DPlot.Click += new System.EventHandler(this.btnDC3DPlot_Click);
            // 
            // legend4
            // 
            this.legend4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.legend4.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItemDiffCapChg,
            this.legendItemDiffCapDchg});
            this.legend4.ItemSize = new System.Drawing.Size(28, 20);
            this.legend4.Location = new System.Drawing.Point(644, 11);
            this.legend4.Name = "legend4";
            this.legend4.Size = new System.Drawing.Size(100, 53);
            this.legend4.TabIndex = 15;
            this.legend4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.legend_MouseDown);
            // 
            // legendItemDiffCapChg
            // 
            this.legendItemDiffCapChg.Source = this.scPlotChgDC;
            this.legendItemDiffCapChg.Text = "Charge";
            // 
            // legendItemDiffCapDchg
            // 
            this.legendItemDiffCapDchg.Source = this.scPlotDchgDC;
            this.legendItemDiffCapDchg.Text = "Discharge";
            // 
            // tpDiffVolt
            // 
            this.tpDiffVolt.Controls.Add(this.niGraphInterActionBarDV);
            this.tpDiffVolt.Controls.Add(this.btnDV3DPlot);
            this.tpDiffVolt.Controls.Add(this.legend5);
            this.tpDiffVolt.Controls.Add(this.scGraphDiffVolt);
            this.tpDiffVolt.Location = new System.Drawing.Point(4, 23);
            this.tpDiffVolt.Name = "tpDiffVolt";
            this.tpDiffVolt.Size = new System.Drawing.Size(759, 483);
            this.tpDiffVolt.TabIndex = 4;
            this.tpDiffVolt.Text = "Differential Voltage";
            this.tpDiffVolt.UseVisualStyleBackColor = true;
            // 
            // niGraphInterActionBarDV
            // 
            this.niGraphInterActionBarDV.BackColor = System.Drawing.Color.Transparent;
            this.niGraphInterActionBarDV.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.niGraphInterActionBarDV.Location = new System.Drawing.Point(11, 17);
            this.niGraphInterActionBarDV.Name = "niGraphInterActionBarDV";
            this.niGraphInterActionBarDV.PlotTypeIndex = 0;
            this.niGraphInterActionBarDV.ScGraph = this.scGraphDiffVolt;
            this.niGraphInterActionBarDV.Size = new System.Drawing.Size(256, 34);
            this.niGraphInterActionBarDV.TabIndex = 24;
            // 
            // scGraphDiffVolt
            // 
            this.scGraphDiffVolt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scGraphDiffVolt.ContextMenuStrip = this.ctmsMain;
            this.scGraphDiffVolt.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor9,
            this.xyCursor10});
            this.scGraphDiffVolt.Location = new System.Drawing.Point(12, 70);
            this.scGraphDiffVolt.Name = "scGraphDiffVolt";
            this.scGraphDiffVolt.PlotAreaColor = System.Drawing.Color.White;
            this.scGraphDiffVolt.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scPlotChgDV,
            this.scPlotDchgDV});
            this.scGraphDiffVolt.SelectionColor = System.Drawing.Color.Black;
            this.scGraphDiffVolt.Size = new System.Drawing.Size(732, 400);
            this.scGraphDiffVolt.TabIndex = 20;
            this.scGraphDiffVolt.UseColorGenerator = true;
            this.scGraphDiffVolt.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxisDV});
            this.scGraphDiffVolt.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisDV});
            this.scGraphDiffVolt.ZoomAnimation = false;
            // 
            // xyCursor9
            // 
            this.xyCursor9.Color = System.Drawing.Color.Red;
            this.xyCursor9.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor9.LabelVisible = true;
            this.xyCursor9.Plot = this.scPlotChgDV;
            this.xyCursor9.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor9.Visible = false;
            // 
            // scPlotChgDV
            // 
            this.scPlotChgDV.LineColor = System.Drawing.Color.Red;
            this.scPlotChgDV.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotChgDV.LineWidth = 2F;
            this.scPlotChgDV.PointColor = System.Drawing.Color.Red;
            this.scPlotChgDV.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotChgDV.ProcessSpecialValues = true;
            this.scPlotChgDV.SmoothUpdates = true;
            this.scPlotChgDV.XAxis = this.xAxisDV;
            this.scPlotChgDV.YAxis = this.yAxisDV;
            // 
            // xAxisDV
            // 
            this.xAxisDV.Caption = "Specific Capacity [mAh/g]";
            this.xAxisDV.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxisDV.MajorDivisions.GridVisible = true;
            this.xAxisDV.MajorDivisions.Interval = 2.5D;
            this.xAxisDV.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "0.###");
            this.xAxisDV.MajorDivisions.TickLength = 3F;
            this.xAxisDV.MinorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxisDV.MinorDivisions.Interval = 2.5D;
            this.xAxisDV.Range = new NationalInstruments.UI.Range(0D, 35D);
            // 
            // yAxisDV
            // 
            this.yAxisDV.Caption = "Qo * dV / dQ [V]";
            this.yAxisDV.MajorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.yAxisDV.MajorDivisions.GridVisible = true;
            this.yAxisDV.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Engineering, "EE");
            this.yAxisDV.Range = new NationalInstruments.UI.Range(-0.25D, 3.25D);
            // 
            // xyCursor10
            // 
            this.xyCursor10.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor10.LabelVisible = true;
            this.xyCursor10.Plot = this.scPlotDchgDV;
            this.xyCursor10.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Auto;
            this.xyCursor10.Visible = false;
            // 
            // scPlotDchgDV
            // 
            this.scPlotDchgDV.LineColor = System.Drawing.Color.Blue;
            this.scPlotDchgDV.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefined;
            this.scPlotDchgDV.LineWidth = 2F;
            this.scPlotDchgDV.PointColor = System.Drawing.Color.Blue;
            this.scPlotDchgDV.PointSize = new System.Drawing.Size(4, 4);
            this.scPlotDchgDV.ProcessSpecialValues = true;
            this.scPlotDchgDV.SmoothUpdates = true;
            this.scPlotDchgDV.XAxis = this.xAxisDV;
            this.scPlotDchgDV.YAxis = this.yAxisDV;
            // 
            // btnDV3DPlot
            // 
            this.btnDV3DPlot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDV3DPlot.BackgroundImage")));
            this.btnDV3DPlot.Location = new System.Drawing.Point(297, 20);
            this.btnDV3DPlot.Name = "btnDV3DPlot";
            this.btnDV3DPlot.Size = new System.Drawing.Size(28, 28);
            this.btnDV3DPlot.TabIndex = 23;
            this.btnDV3DPlot.UseVisualStyleBackColor = true;
            this.btnDV3DPlot.Click += new System.EventHandler(this.btnDiffVolt3DPlot_Click);
            // 
            // legend5
            // 
            this.legend5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.legend5.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItemDiffVoltChg,
            this.legendItemDiffVoltDchg});
            this.legend5.ItemSize = new System.Drawing.Size(28, 20);
            this.legend5.Location = new System.Drawing.Point(644, 11);
            this.legend5.Name = "legend5";
            this.legend5.Size = new System.Drawing.Size(100, 53);
            this.legend5.TabIndex = 21;
            this.legend5.Click += new System.EventHandler(this.legend5_Click);
            this.legend5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.legend_MouseDown);
            // 
            // legendItemDiffVoltChg
            // 
            this.legendItemDiffVoltChg.Source = this.scPlotChgDV;
            this.legendItemDiffVoltChg.Text = "Charge";
            // 
            // legendItemDiffVoltDchg
            // 
            this.legendItemDiffVoltDchg.Source = this.scPlotDchgDV;
            this.legendItemDiffVoltDchg.Text = "Discharge";
            // 
            // statusStripMain
            // 
            this.statusStripMain.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus,
            this.toolStripProgressBar1});
            this.statusStripMain.Location = new System.Drawing.Point(0, 549);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1102, 22);
            this.statusStripMain.TabIndex = 3;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(42, 17);
            this.tsslStatus.Text = "Ready";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.AutoSize = false;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Step = 1;
            this.toolStripProgressBar1.Visible = false;
            // 
            // bgworkerOpen
            // 
            this.bgworkerOpen.WorkerReportsProgress = true;
            this.bgworkerOpen.WorkerSupportsCancellation = true;
            this.bgworkerOpen.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgworkerOpen_DoWork);
            this.bgworkerOpen.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgworkerOpen_ProgressChanged);
            this.bgworkerOpen.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgworkerOpen_RunWorkerCompleted);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(161, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 14);
            this.label9.TabIndex = 0;
            this.label9.Text = "Cycle";
            // 
            // chkAutoUpdate
            // 
            this.chkAutoUpdate.AutoSize = true;
            this.chkAutoUpdate.Location = new System.Drawing.Point(169, 3);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.Size = new System.Drawing.Size(138, 18);
            this.chkAutoUpdate.TabIndex = 0;
            this.chkAutoUpdate.Text = "Automatic Update";
            this.chkAutoUpdate.UseVisualStyleBackColor = true;
            this.chkAutoUpdate.Visible = false;
            // 
            // btnDiffAnalysis
            // 
            this.btnDiffAnalysis.Enabled = false;
            this.btnDiffAnalysis.Location = new System.Drawing.Point(161, 3);
            this.btnDiffAnalysis.Name = "btnDiffAnalysis";
            this.btnDiffAnalysis.Size = new System.Drawing.Size(126, 46);
            this.btnDiffAnalysis.TabIndex = 1;
            this.btnDiffAnalysis.Text = "Differential Analysis";
            this.btnDiffAnalysis.UseVisualStyleBackColor = true;
            this.btnDiffAnalysis.Visible = false;
            this.btnDiffAnalysis.Click += new System.EventHandler(this.btnDiffAnalysis_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.siUnitTextdV);
            this.groupBox1.Controls.Add(this.nudPostAvgFactor);
            this.groupBox1.Controls.Add(this.nudPreAvgFactor);
            this.groupBox1.Controls.Add(this.nudQo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblQ0);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(17, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(138, 231);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // siUnitTextdV
            // 
            this.siUnitTextdV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.siUnitTextdV.Location = new System.Drawing.Point(11, 146);
            this.siUnitTextdV.Maximum = double.PositiveInfinity;
            this.siUnitTextdV.Minimum = 0;
            this.siUnitTextdV.Name = "siUnitTextdV";
            this.siUnitTextdV.Point = 0;
            this.siUnitTextdV.Size = new System.Drawing.Size(115, 22);
            this.siUnitTextdV.TabIndex = 6;
            this.siUnitTextdV.Text = "10 m";
            this.siUnitTextdV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.siUnitTextdV.Unit = null;
            this.siUnitTextdV.Value = 0.01D;
            this.siUnitTextdV.ValueChanged += new System.EventHandler(this.calcFactor_ValueChanged);
            // 
            // nudPostAvgFactor
            // 
            this.nudPostAvgFactor.Location = new System.Drawing.Point(11, 93);
            this.nudPostAvgFactor.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.nudPostAvgFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPostAvgFactor.Name = "nudPostAvgFactor";
            this.nudPostAvgFactor.Size = new System.Drawing.Size(115, 22);
            this.nudPostAvgFactor.TabIndex = 3;
            this.nudPostAvgFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPostAvgFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPostAvgFactor.ValueChanged += new System.EventHandler(this.calcFactor_ValueChanged);
            // 
            // nudPreAvgFactor
            // 
            this.nudPreAvgFactor.Location = new System.Drawing.Point(11, 39);
            this.nudPreAvgFactor.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.nudPreAvgFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPreAvgFactor.Name = "nudPreAvgFactor";
            this.nudPreAvgFactor.Size = new System.Drawing.Size(115, 22);
            this.nudPreAvgFactor.TabIndex = 3;
            this.nudPreAvgFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPreAvgFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPreAvgFactor.ValueChanged += new System.EventHandler(this.calcFactor_ValueChanged);
            // 
            // nudQo
            // 
            this.nudQo.Location = new System.Drawing.Point(11, 194);
            this.nudQo.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.nudQo.Name = "nudQo";
            this.nudQo.Size = new System.Drawing.Size(115, 22);
            this.nudQo.TabIndex = 3;
            this.nudQo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudQo.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudQo.ValueChanged += new System.EventHandler(this.calcFactor_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 14);
            this.label4.TabIndex = 2;
            this.label4.Text = "Post-Avg. Factor";
            // 
            // lblQ0
            // 
            this.lblQ0.AutoSize = true;
            this.lblQ0.Location = new System.Drawing.Point(8, 177);
            this.lblQ0.Name = "lblQ0";
            this.lblQ0.Size = new System.Drawing.Size(63, 14);
            this.lblQ0.TabIndex = 2;
            this.lblQ0.Text = "Qo [mAh]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Pre-Avg. Factor";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 14);
            this.label5.TabIndex = 2;
            this.label5.Text = "dV [V]";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 257);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 14);
            this.label7.TabIndex = 2;
            this.label7.Text = "Mass [g]";
            // 
            // lbCycList
            // 
            this.lbCycList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCycList.FormattingEnabled = true;
            this.lbCycList.ItemHeight = 14;
            this.lbCycList.Location = new System.Drawing.Point(209, 27);
            this.lbCycList.Name = "lbCycList";
            this.lbCycList.ScrollAlwaysVisible = true;
            this.lbCycList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbCycList.Size = new System.Drawing.Size(91, 270);
            this.lbCycList.TabIndex = 4;
            this.lbCycList.SelectedIndexChanged += new System.EventHandler(this.lbCycList_SelectedIndexChanged);
            // 
            // btnCycleSelectAll
            // 
            this.btnCycleSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCycleSelectAll.Location = new System.Drawing.Point(209, 304);
            this.btnCycleSelectAll.Name = "btnCycleSelectAll";
            this.btnCycleSelectAll.Size = new System.Drawing.Size(91, 23);
            this.btnCycleSelectAll.TabIndex = 6;
            this.btnCycleSelectAll.Text = "Select All";
            this.btnCycleSelectAll.UseVisualStyleBackColor = true;
            this.btnCycleSelectAll.Click += new System.EventHandler(this.btnCycleSelectAll_Click);
            // 
            // panelDA
            // 
            this.panelDA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelDA.Controls.Add(this.btnCycleSelectAll);
            this.panelDA.Controls.Add(this.siunitTextMass);
            this.panelDA.Controls.Add(this.lbCycList);
            this.panelDA.Controls.Add(this.label7);
            this.panelDA.Controls.Add(this.groupBox1);
            this.panelDA.Controls.Add(this.btnDiffAnalysis);
            this.panelDA.Controls.Add(this.chkAutoUpdate);
            this.panelDA.Controls.Add(this.label9);
            this.panelDA.Location = new System.Drawing.Point(8, 201);
            this.panelDA.Name = "panelDA";
            this.panelDA.Size = new System.Drawing.Size(314, 338);
            this.panelDA.TabIndex = 4;
            this.panelDA.Visible = false;
            // 
            // siunitTextMass
            // 
            this.siunitTextMass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.siunitTextMass.Location = new System.Drawing.Point(28, 274);
            this.siunitTextMass.Maximum = double.PositiveInfinity;
            this.siunitTextMass.Minimum = 0;
            this.siunitTextMass.Name = "siunitTextMass";
            this.siunitTextMass.Point = 0;
            this.siunitTextMass.Size = new System.Drawing.Size(115, 22);
            this.siunitTextMass.TabIndex = 5;
            this.siunitTextMass.Text = "1";
            this.siunitTextMass.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.siunitTextMass.Unit = null;
            this.siunitTextMass.Value = 1D;
            this.siunitTextMass.ValueChanged += new System.EventHandler(this.calcFactor_ValueChanged);
            // 
            // ctmsPlot
            // 
            this.ctmsPlot.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctmsPlot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viaiblePlotToolStripMenuItem,
            this.toolStripSeparator9,
            this.lineToolStripMenuItem,
            this.lineStyleToolStripMenuItem,
            this.lineWidthToolStripMenuItem,
            this.toolStripSeparator10,
            this.pointToolStripMenuItem,
            this.pointSizeToolStripMenuItem,
            this.pointStyleToolStripMenuItem});
            this.ctmsPlot.Name = "ctmsPlot";
            this.ctmsPlot.Size = new System.Drawing.Size(159, 170);
            this.ctmsPlot.Opening += new System.ComponentModel.CancelEventHandler(this.ctmsPlot_Opening);
            // 
            // viaiblePlotToolStripMenuItem
            // 
            this.viaiblePlotToolStripMenuItem.Checked = true;
            this.viaiblePlotToolStripMenuItem.CheckOnClick = true;
            this.viaiblePlotToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.viaiblePlotToolStripMenuItem.Name = "viaiblePlotToolStripMenuItem";
            this.viaiblePlotToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.viaiblePlotToolStripMenuItem.Text = "Visible Plot";
            this.viaiblePlotToolStripMenuItem.Click += new System.EventHandler(this.viaiblePlotToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
            // 
            // lineToolStripMenuItem
            // 
            this.lineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPropEditorLineColor});
            this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
            this.lineToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.lineToolStripMenuItem.Text = "Line Color";
            // 
            // tsPropEditorLineColor
            // 
            this.tsPropEditorLineColor.AutoSize = false;
            this.tsPropEditorLineColor.AutoToolTip = true;
            this.tsPropEditorLineColor.Name = "tsPropEditorLineColor";
            this.tsPropEditorLineColor.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Graphical;
            this.tsPropEditorLineColor.Size = new System.Drawing.Size(154, 22);
            this.tsPropEditorLineColor.SourceValueChanged += new System.EventHandler(this.tsPropEditor_SourceValueChanged);
            // 
            // lineStyleToolStripMenuItem
            // 
            this.lineStyleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPropEditorLineWidth});
            this.lineStyleToolStripMenuItem.Name = "lineStyleToolStripMenuItem";
            this.lineStyleToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.lineStyleToolStripMenuItem.Text = "Line Width";
            // 
            // tsPropEditorLineWidth
            // 
            this.tsPropEditorLineWidth.AutoSize = false;
            this.tsPropEditorLineWidth.Name = "tsPropEditorLineWidth";
            this.tsPropEditorLineWidth.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Graphical;
            this.tsPropEditorLineWidth.Size = new System.Drawing.Size(120, 22);
            this.tsPropEditorLineWidth.SourceValueChanged += new System.EventHandler(this.tsPropEditor_SourceValueChanged);
            // 
            // lineWidthToolStripMenuItem
            // 
            this.lineWidthToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPropEditorLineStyle});
            this.lineWidthToolStripMenuItem.Name = "lineWidthToolStripMenuItem";
            this.lineWidthToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.lineWidthToolStripMenuItem.Text = "Line Style";
            // 
            // tsPropEditorLineStyle
            // 
            this.tsPropEditorLineStyle.AutoSize = false;
            this.tsPropEditorLineStyle.Name = "tsPropEditorLineStyle";
            this.tsPropEditorLineStyle.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Graphical;
            this.tsPropEditorLineStyle.Size = new System.Drawing.Size(120, 22);
            this.tsPropEditorLineStyle.SourceValueChanged += new System.EventHandler(this.tsPropEditor_SourceValueChanged);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(155, 6);
            // 
            // pointToolStripMenuItem
            // 
            this.pointToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPropEditorPointColor});
            this.pointToolStripMenuItem.Name = "pointToolStripMenuItem";
            this.pointToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.pointToolStripMenuItem.Text = "Point Color";
            // 
            // tsPropEditorPointColor
            // 
            this.tsPropEditorPointColor.AutoSize = false;
            this.tsPropEditorPointColor.Name = "tsPropEditorPointColor";
            this.tsPropEditorPointColor.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Graphical;
            this.tsPropEditorPointColor.Size = new System.Drawing.Size(120, 22);
            this.tsPropEditorPointColor.SourceValueChanged += new System.EventHandler(this.tsPropEditor_SourceValueChanged);
            // 
            // pointSizeToolStripMenuItem
            // 
            this.pointSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPropEditorPointSize});
            this.pointSizeToolStripMenuItem.Name = "pointSizeToolStripMenuItem";
            this.pointSizeToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.pointSizeToolStripMenuItem.Text = "Point Size";
            // 
            // tsPropEditorPointSize
            // 
            this.tsPropEditorPointSize.AutoSize = false;
            this.tsPropEditorPointSize.Name = "tsPropEditorPointSize";
            this.tsPropEditorPointSize.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Graphical;
            this.tsPropEditorPointSize.Size = new System.Drawing.Size(120, 22);
            this.tsPropEditorPointSize.SourceValueChanged += new System.EventHandler(this.tsPropEditor_SourceValueChanged);
            // 
            // pointStyleToolStripMenuItem
            // 
            this.pointStyleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPropEditorPointStyle});
            this.pointStyleToolStripMenuItem.Name = "pointStyleToolStripMenuItem";
            this.pointStyleToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.pointStyleToolStripMenuItem.Text = "Point Style";
            // 
            // tsPropEditorPointStyle
            // 
            this.tsPropEditorPointStyle.AutoSize = false;
            this.tsPropEditorPointStyle.Name = "tsPropEditorPointStyle";
            this.tsPropEditorPointStyle.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Graphical;
            this.tsPropEditorPointStyle.Size = new System.Drawing.Size(120, 22);
            this.tsPropEditorPointStyle.SourceValueChanged += new System.EventHandler(this.tsPropEditor_SourceValueChanged);
            // 
            // frmDiffAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1102, 571);
            this.Controls.Add(this.panelDA);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStripMain);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "frmDiffAnalysis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Differential Analysis";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DiffAnalysis_FormClosed);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpMeasData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scGraphRawData)).EndInit();
            this.ctmsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legendMeasureData)).EndInit();
            this.tpVoltProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scGraphVoltProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend2)).EndInit();
            this.tpCapacity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scGraphCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend3)).EndInit();
            this.tpDiffCapa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scGraphDiffCap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend4)).EndInit();
            this.tpDiffVolt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scGraphDiffVolt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legend5)).EndInit();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPostAvgFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreAvgFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQo)).EndInit();
            this.panelDA.ResumeLayout(false);
            this.panelDA.PerformLayout();
            this.ctmsPlot.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem differentialAnalysisToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem askToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useChargeCInsteadOfMAhToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpMeasData;
        private System.Windows.Forms.TabPage tpVoltProfile;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.TabPage tpCapacity;
        private System.Windows.Forms.TabPage tpDiffCapa;
        private System.Windows.Forms.TabPage tpDiffVolt;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scGraphRawData;
        private NationalInstruments.UI.ScatterPlot scPlotMeaVolt;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private NationalInstruments.UI.YAxis yAxis2;
        private NationalInstruments.UI.WindowsForms.Legend legendMeasureData;
        private NationalInstruments.UI.LegendItem lgItemMeaVolt;
        private NationalInstruments.UI.LegendItem lgItemMeaCurr;
        private NationalInstruments.UI.ScatterPlot scPlotMeaCurr;
        private UserControlLib.SmoothProgressBar smoothProgressBar;
        private System.ComponentModel.BackgroundWorker bgworkerOpen;
        private System.Windows.Forms.Button btnVP3DPlot;
        private NationalInstruments.UI.WindowsForms.Legend legend2;
        private NationalInstruments.UI.LegendItem legendItemChgVp;
        private NationalInstruments.UI.ScatterPlot scPlotChgVP;
        private NationalInstruments.UI.XAxis xAxisVP;
        private NationalInstruments.UI.YAxis yAxisVP;
        private NationalInstruments.UI.LegendItem legendItemDchgVp;
        private NationalInstruments.UI.ScatterPlot scPlotDchgVP;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scGraphVoltProfile;
        private NationalInstruments.UI.WindowsForms.Legend legend3;
        private NationalInstruments.UI.LegendItem legendItemCapChg;
        private NationalInstruments.UI.LegendItem legendItemCapDchg;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scGraphCapacity;
        private NationalInstruments.UI.ScatterPlot scPlotCapChg;
        private NationalInstruments.UI.XAxis capCycAxis;
        private NationalInstruments.UI.YAxis yAxis4;
        private NationalInstruments.UI.ScatterPlot scPlotCapDchg;
        private NationalInstruments.UI.WindowsForms.Legend legend4;
        private NationalInstruments.UI.LegendItem legendItemDiffCapChg;
        private NationalInstruments.UI.ScatterPlot scPlotChgDC;
        private NationalInstruments.UI.XAxis xAxisDC;
        private NationalInstruments.UI.YAxis yAxisDC;
        private NationalInstruments.UI.LegendItem legendItemDiffCapDchg;
        private NationalInstruments.UI.ScatterPlot scPlotDchgDC;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scGraphDiffCap;
        private NationalInstruments.UI.WindowsForms.Legend legend5;
        private NationalInstruments.UI.LegendItem legendItemDiffVoltChg;
        private NationalInstruments.UI.ScatterPlot scPlotChgDV;
        private NationalInstruments.UI.XAxis xAxisDV;
        private NationalInstruments.UI.YAxis yAxisDV;
        private NationalInstruments.UI.LegendItem legendItemDiffVoltDchg;
        private NationalInstruments.UI.ScatterPlot scPlotDchgDV;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scGraphDiffVolt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkAutoUpdate;
        private System.Windows.Forms.Button btnDiffAnalysis;
        private System.Windows.Forms.GroupBox groupBox1;
        private CommonLib.SIUnitTextBox siUnitTextdV;
        private System.Windows.Forms.NumericUpDown nudQo;
        private System.Windows.Forms.Label lblQ0;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox lbCycList;
        private CommonLib.SIUnitTextBox siunitTextMass;
        private System.Windows.Forms.Button btnCycleSelectAll;
        private System.Windows.Forms.Panel panelDA;
        private System.Windows.Forms.ToolStripMenuItem exportAsCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectDataTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem voltageCurrentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem cycleProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chargeProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dischargeProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem capacityToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem differentialAnalysisChargeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem differentialAnalysisDischargeToolStripMenuItem;
        private System.Windows.Forms.NumericUpDown nudPreAvgFactor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudPostAvgFactor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ContextMenuStrip ctmsMain;
        private System.Windows.Forms.ToolStripMenuItem exportClipboardToImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rescaleToShowAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip ctmsPlot;
        private System.Windows.Forms.ToolStripMenuItem viaiblePlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem lineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineStyleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineWidthToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem pointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pointStyleToolStripMenuItem;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor tsPropEditorLineColor;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor tsPropEditorLineWidth;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor tsPropEditorLineStyle;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor tsPropEditorPointColor;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor tsPropEditorPointStyle;
        private System.Windows.Forms.ToolStripMenuItem pointSizeToolStripMenuItem;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor tsPropEditorPointSize;
        private System.Windows.Forms.ToolStripMenuItem interactionModeToolStripMenuItem;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor tsPropEditorIntActMode;
        private System.Windows.Forms.Button btnDC3DPlot;
        private System.Windows.Forms.Button btnDV3DPlot;
        private System.Windows.Forms.ToolTip toolTipMain;
        private NationalInstruments.UI.XYCursor xyCursor1;
        private NationalInstruments.UI.XYCursor xyCursor2;
        private NationalInstruments.UI.XYCursor xyCursor3;
        private NationalInstruments.UI.XYCursor xyCursor4;
        private NationalInstruments.UI.XYCursor xyCursor5;
        private NationalInstruments.UI.XYCursor xyCursor6;
        private NationalInstruments.UI.XYCursor xyCursor7;
        private NationalInstruments.UI.XYCursor xyCursor8;
        private NationalInstruments.UI.XYCursor xyCursor9;
        private NationalInstruments.UI.XYCursor xyCursor10;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private UserControlLib.NiGraphInterActionBar niGraphInterActionBarMD;
        private UserControlLib.NiGraphInterActionBar niGraphInterActionBarVP;
        private UserControlLib.NiGraphInterActionBar niGraphInterActionBarCap;
        private UserControlLib.NiGraphInterActionBar niGraphInterActionBarDC;
        private UserControlLib.NiGraphInterActionBar niGraphInterActionBarDV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem exportAsCSVToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem selectDataTypeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem voltageCurrentToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem cycleProfileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem chargeProfileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dischargeProfileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem capacityToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem differentialAnalysisChargeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem differentialAnalysisDischargeToolStripMenuItem1;
    }
}
