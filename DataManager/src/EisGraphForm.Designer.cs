namespace DataManager
{
	partial class EisGraphForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EisGraphForm));
			this.tsbtnOpenDataFile = new System.Windows.Forms.ToolStripButton();
			this.tsbtnUnloadData = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnBodeGraph = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel28 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnNyquistGraph = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel29 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnRsCsFreqGraph = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel26 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnZreVdcvsTimeGraph = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel31 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnCsCpvsTimeGraph = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel30 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnVdcTempvsTime = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel38 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnEocTempvsTime = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel43 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnAcvsV = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel11 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnViewHideRestData = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel27 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnPlotAdvSetting = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel33 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnUpdatingGraph = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel32 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnInitGraphSize = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel12 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnSetZoomMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel13 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnSetMoveMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel14 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnCursorOnOff = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel23 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnLineOnOff = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel15 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnPointOnOff = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel16 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnGridOnOff = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel17 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnLegendOnOff = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel18 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnViewScheduleInfor = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel24 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnDataEditor = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel19 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnSaveAsTextFile = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel20 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnExportToExcel = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel21 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnCopyGraphToClipboard = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel25 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnPrintGraph = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel22 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnRunZMan = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel37 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.tscbXAxis = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.tscbY1Axis = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.tscbY2Axis = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
			this.tscbY3Axis = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
			this.tscbY4Axis = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel34 = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnRedraw = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel35 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel36 = new System.Windows.Forms.ToolStripLabel();
			this.tslblDivision = new System.Windows.Forms.ToolStripLabel();
			this.tscbDivision = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel39 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel40 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel41 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel42 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
			this.imageList_Treeview = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip_Top = new System.Windows.Forms.ToolStrip();
			this.toolStrip_Bottom = new System.Windows.Forms.ToolStrip();
			this.contextMenuFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStrip = new System.Windows.Forms.ToolStripMenuItem();
			this.reloadToolStrip = new System.Windows.Forms.ToolStripMenuItem();
			this.printDocGraph = new System.Drawing.Printing.PrintDocument();
			this.graphPrintPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.c1SplitContainer1 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel1 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.scGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.xyCursor = new NationalInstruments.UI.XYCursor();
			this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			this.c1FlexGridLegend = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.c1StatusBar1 = new C1.Win.C1Ribbon.C1StatusBar();
			this.ribbonLabel1 = new C1.Win.C1Ribbon.RibbonLabel();
			this.ribbonProgressBar1 = new C1.Win.C1Ribbon.RibbonProgressBar();
			this.ribbonLabel2 = new C1.Win.C1Ribbon.RibbonLabel();
			this.timerCheckBgWorker = new System.Windows.Forms.Timer(this.components);
			this.toolTipFilePath = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip_Top.SuspendLayout();
			this.toolStrip_Bottom.SuspendLayout();
			this.contextMenuFolder.SuspendLayout();
			this.c1SplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scGraph)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xyCursor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridLegend)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip_Top
			// 
			this.toolStrip_Top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbtnOpenDataFile,
			this.tsbtnUnloadData,
			this.toolStripLabel6,
			this.tsbtnBodeGraph,
			this.toolStripLabel28,
			this.tsbtnNyquistGraph,
			this.toolStripLabel29,
			this.tsbtnRsCsFreqGraph,
			this.toolStripLabel26,
			this.tsbtnZreVdcvsTimeGraph,
			this.toolStripLabel31,
			this.tsbtnCsCpvsTimeGraph,
			this.toolStripLabel30,
			this.tsbtnVdcTempvsTime,
			this.toolStripLabel38,
			this.tsbtnEocTempvsTime,
			this.toolStripLabel43,
			this.tsbtnAcvsV,
			this.toolStripLabel11,
			this.tsbtnViewHideRestData,
			this.toolStripLabel27,
			this.tsbtnPlotAdvSetting,
			this.toolStripLabel33,
			this.tsbtnUpdatingGraph,
			this.toolStripLabel32,
			this.tsbtnInitGraphSize,
			this.toolStripLabel12,
			this.tsbtnSetZoomMode,
			this.toolStripLabel13,
			this.tsbtnSetMoveMode,
			this.toolStripLabel14,
			this.tsbtnCursorOnOff,
			this.toolStripLabel23,
			this.tsbtnLineOnOff,
			this.toolStripLabel15,
			this.tsbtnPointOnOff,
			this.toolStripLabel16,
			this.tsbtnGridOnOff,
			this.toolStripLabel17,
			this.tsbtnLegendOnOff,
			this.toolStripLabel18,
			this.tsbtnViewScheduleInfor,
			this.toolStripLabel24,
			this.tsbtnDataEditor,
			this.toolStripLabel19,
			this.tsbtnSaveAsTextFile,
			this.toolStripLabel20,
			this.tsbtnExportToExcel,
			this.toolStripLabel21,
			this.tsbtnCopyGraphToClipboard,
			this.toolStripLabel25,
			this.tsbtnPrintGraph,
			this.toolStripLabel22,
			this.tsbtnRunZMan,
			this.toolStripLabel1,
			this.toolStripLabel37});
			this.toolStrip_Top.Name = "toolStrip_Top";
			this.toolStrip_Top.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolStrip_Top.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip_Top.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			// 
			// toolStrip_Bottom
			// 
			this.toolStrip_Bottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel3,
			this.toolStripLabel2,
			this.tscbXAxis,
			this.toolStripLabel4,
			this.tscbY1Axis,
			this.toolStripLabel5,
			this.tscbY2Axis,
			this.toolStripLabel7,
			this.tscbY3Axis,
			this.toolStripLabel8,
			this.tscbY4Axis,
			this.toolStripLabel9,
			this.toolStripLabel34,
			this.tsbtnRedraw,
			this.toolStripLabel35,
			this.toolStripLabel36,
			this.tslblDivision,
			this.tscbDivision,
			this.toolStripLabel39,
			this.toolStripLabel40,
			this.toolStripLabel41,
			this.toolStripLabel42,
			this.toolStripLabel10});
			this.toolStrip_Bottom.Name = "toolStrip_Bottom";
			this.toolStrip_Bottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolStrip_Bottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsbtnOpenDataFile.Name = "tsbtnOpenDataFile";
			this.tsbtnOpenDataFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnOpenDataFile.Text = "Open";
			this.tsbtnUnloadData.Name = "tsbtnUnloadData";
			this.tsbtnUnloadData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnUnloadData.Text = "Unload";
			this.toolStripLabel6.Name = "toolStripLabel6";
			this.toolStripLabel6.Text = "|";
			this.toolStripLabel6.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnBodeGraph.Name = "tsbtnBodeGraph";
			this.tsbtnBodeGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnBodeGraph.Text = "Bode";
			this.toolStripLabel28.Name = "toolStripLabel28";
			this.toolStripLabel28.Text = "|";
			this.toolStripLabel28.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnNyquistGraph.Name = "tsbtnNyquistGraph";
			this.tsbtnNyquistGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnNyquistGraph.Text = "Nyquist";
			this.toolStripLabel29.Name = "toolStripLabel29";
			this.toolStripLabel29.Text = "|";
			this.toolStripLabel29.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnRsCsFreqGraph.Name = "tsbtnRsCsFreqGraph";
			this.tsbtnRsCsFreqGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnRsCsFreqGraph.Text = "Rs/Cs";
			this.toolStripLabel26.Name = "toolStripLabel26";
			this.toolStripLabel26.Text = "|";
			this.toolStripLabel26.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnZreVdcvsTimeGraph.Name = "tsbtnZreVdcvsTimeGraph";
			this.tsbtnZreVdcvsTimeGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnZreVdcvsTimeGraph.Text = "Zre/Vdc";
			this.toolStripLabel31.Name = "toolStripLabel31";
			this.toolStripLabel31.Text = "|";
			this.toolStripLabel31.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnCsCpvsTimeGraph.Name = "tsbtnCsCpvsTimeGraph";
			this.tsbtnCsCpvsTimeGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnCsCpvsTimeGraph.Text = "Cs/Cp";
			this.toolStripLabel30.Name = "toolStripLabel30";
			this.toolStripLabel30.Text = "|";
			this.toolStripLabel30.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnVdcTempvsTime.Name = "tsbtnVdcTempvsTime";
			this.tsbtnVdcTempvsTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnVdcTempvsTime.Text = "Vdc/Temp";
			this.toolStripLabel38.Name = "toolStripLabel38";
			this.toolStripLabel38.Text = "|";
			this.toolStripLabel38.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnEocTempvsTime.Name = "tsbtnEocTempvsTime";
			this.tsbtnEocTempvsTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnEocTempvsTime.Text = "Eoc/Temp";
			this.toolStripLabel43.Name = "toolStripLabel43";
			this.toolStripLabel43.Text = "|";
			this.toolStripLabel43.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnAcvsV.Name = "tsbtnAcvsV";
			this.tsbtnAcvsV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnAcvsV.Text = "Iac/Vdc";
			this.toolStripLabel11.Name = "toolStripLabel11";
			this.toolStripLabel11.Text = "|";
			this.toolStripLabel11.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnViewHideRestData.Name = "tsbtnViewHideRestData";
			this.tsbtnViewHideRestData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnViewHideRestData.Text = "Rest";
			this.toolStripLabel27.Name = "toolStripLabel27";
			this.toolStripLabel27.Text = "|";
			this.toolStripLabel27.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnPlotAdvSetting.Name = "tsbtnPlotAdvSetting";
			this.tsbtnPlotAdvSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnPlotAdvSetting.Text = "Setting";
			this.toolStripLabel33.Name = "toolStripLabel33";
			this.toolStripLabel33.Text = "|";
			this.toolStripLabel33.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnUpdatingGraph.Name = "tsbtnUpdatingGraph";
			this.tsbtnUpdatingGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnUpdatingGraph.Text = "Update";
			this.toolStripLabel32.Name = "toolStripLabel32";
			this.toolStripLabel32.Text = "|";
			this.toolStripLabel32.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnInitGraphSize.Name = "tsbtnInitGraphSize";
			this.tsbtnInitGraphSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnInitGraphSize.Text = "Reset";
			this.toolStripLabel12.Name = "toolStripLabel12";
			this.toolStripLabel12.Text = "|";
			this.toolStripLabel12.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnSetZoomMode.Name = "tsbtnSetZoomMode";
			this.tsbtnSetZoomMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnSetZoomMode.Text = "Zoom";
			this.toolStripLabel13.Name = "toolStripLabel13";
			this.toolStripLabel13.Text = "|";
			this.toolStripLabel13.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnSetMoveMode.Name = "tsbtnSetMoveMode";
			this.tsbtnSetMoveMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnSetMoveMode.Text = "Pan";
			this.toolStripLabel14.Name = "toolStripLabel14";
			this.toolStripLabel14.Text = "|";
			this.toolStripLabel14.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnCursorOnOff.Name = "tsbtnCursorOnOff";
			this.tsbtnCursorOnOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnCursorOnOff.Text = "Cursor";
			this.toolStripLabel23.Name = "toolStripLabel23";
			this.toolStripLabel23.Text = "|";
			this.toolStripLabel23.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnLineOnOff.Name = "tsbtnLineOnOff";
			this.tsbtnLineOnOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnLineOnOff.Text = "Line";
			this.toolStripLabel15.Name = "toolStripLabel15";
			this.toolStripLabel15.Text = "|";
			this.toolStripLabel15.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnPointOnOff.Name = "tsbtnPointOnOff";
			this.tsbtnPointOnOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnPointOnOff.Text = "Point";
			this.toolStripLabel16.Name = "toolStripLabel16";
			this.toolStripLabel16.Text = "|";
			this.toolStripLabel16.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnGridOnOff.Name = "tsbtnGridOnOff";
			this.tsbtnGridOnOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnGridOnOff.Text = "Grid";
			this.toolStripLabel17.Name = "toolStripLabel17";
			this.toolStripLabel17.Text = "|";
			this.toolStripLabel17.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnLegendOnOff.Name = "tsbtnLegendOnOff";
			this.tsbtnLegendOnOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnLegendOnOff.Text = "Legend";
			this.toolStripLabel18.Name = "toolStripLabel18";
			this.toolStripLabel18.Text = "|";
			this.toolStripLabel18.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnViewScheduleInfor.Name = "tsbtnViewScheduleInfor";
			this.tsbtnViewScheduleInfor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnViewScheduleInfor.Text = "Schedule";
			this.toolStripLabel24.Name = "toolStripLabel24";
			this.toolStripLabel24.Text = "|";
			this.toolStripLabel24.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnDataEditor.Name = "tsbtnDataEditor";
			this.tsbtnDataEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnDataEditor.Text = "Editor";
			this.toolStripLabel19.Name = "toolStripLabel19";
			this.toolStripLabel19.Text = "|";
			this.toolStripLabel19.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnSaveAsTextFile.Name = "tsbtnSaveAsTextFile";
			this.tsbtnSaveAsTextFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnSaveAsTextFile.Text = "Text";
			this.toolStripLabel20.Name = "toolStripLabel20";
			this.toolStripLabel20.Text = "|";
			this.toolStripLabel20.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnExportToExcel.Name = "tsbtnExportToExcel";
			this.tsbtnExportToExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnExportToExcel.Text = "Excel";
			this.toolStripLabel21.Name = "toolStripLabel21";
			this.toolStripLabel21.Text = "|";
			this.toolStripLabel21.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnCopyGraphToClipboard.Name = "tsbtnCopyGraphToClipboard";
			this.tsbtnCopyGraphToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnCopyGraphToClipboard.Text = "Copy";
			this.toolStripLabel25.Name = "toolStripLabel25";
			this.toolStripLabel25.Text = "|";
			this.toolStripLabel25.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnPrintGraph.Name = "tsbtnPrintGraph";
			this.tsbtnPrintGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnPrintGraph.Text = "Print";
			this.toolStripLabel22.Name = "toolStripLabel22";
			this.toolStripLabel22.Text = "|";
			this.toolStripLabel22.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnRunZMan.Name = "tsbtnRunZMan";
			this.tsbtnRunZMan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnRunZMan.Text = "ZMan";
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Text = "|";
			this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel37.Name = "toolStripLabel37";
			this.toolStripLabel37.Text = "|";
			this.toolStripLabel37.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Text = "|";
			this.toolStripLabel3.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Text = "X";
			this.tscbXAxis.Name = "tscbXAxis";
			this.tscbXAxis.Size = new System.Drawing.Size(110, 23);
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Text = "Y1";
			this.tscbY1Axis.Name = "tscbY1Axis";
			this.tscbY1Axis.Size = new System.Drawing.Size(110, 23);
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Text = "Y2";
			this.tscbY2Axis.Name = "tscbY2Axis";
			this.tscbY2Axis.Size = new System.Drawing.Size(110, 23);
			this.toolStripLabel7.Name = "toolStripLabel7";
			this.toolStripLabel7.Text = "Y3";
			this.tscbY3Axis.Name = "tscbY3Axis";
			this.tscbY3Axis.Size = new System.Drawing.Size(110, 23);
			this.toolStripLabel8.Name = "toolStripLabel8";
			this.toolStripLabel8.Text = "Y4";
			this.tscbY4Axis.Name = "tscbY4Axis";
			this.tscbY4Axis.Size = new System.Drawing.Size(110, 23);
			this.toolStripLabel9.Name = "toolStripLabel9";
			this.toolStripLabel9.Text = "|";
			this.toolStripLabel9.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel34.Name = "toolStripLabel34";
			this.toolStripLabel34.Text = "|";
			this.toolStripLabel34.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnRedraw.Name = "tsbtnRedraw";
			this.tsbtnRedraw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnRedraw.Text = "Redraw";
			this.toolStripLabel35.Name = "toolStripLabel35";
			this.toolStripLabel35.Text = "|";
			this.toolStripLabel35.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel36.Name = "toolStripLabel36";
			this.toolStripLabel36.Text = "|";
			this.toolStripLabel36.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tslblDivision.Name = "tslblDivision";
			this.tslblDivision.Text = "Division";
			this.tscbDivision.Name = "tscbDivision";
			this.tscbDivision.Size = new System.Drawing.Size(80, 23);
			this.toolStripLabel39.Name = "toolStripLabel39";
			this.toolStripLabel39.Text = "|";
			this.toolStripLabel39.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel40.Name = "toolStripLabel40";
			this.toolStripLabel40.Text = "|";
			this.toolStripLabel40.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel41.Name = "toolStripLabel41";
			this.toolStripLabel41.Text = "|";
			this.toolStripLabel41.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel42.Name = "toolStripLabel42";
			this.toolStripLabel42.Text = "|";
			this.toolStripLabel42.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripLabel10.Name = "toolStripLabel10";
			this.toolStripLabel10.Text = "|";
			this.toolStripLabel10.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.tsbtnViewHideRestData.CheckOnClick = true;
			this.tsbtnOpenDataFile.Click += new System.EventHandler(this.tsbtnOpenDataFile_Click);
			this.tsbtnUnloadData.Click += new System.EventHandler(this.tsbtnUnloadData_Click);
			this.tsbtnBodeGraph.Click += new System.EventHandler(this.tsbtnBodeGraph_Click);
			this.tsbtnNyquistGraph.Click += new System.EventHandler(this.tsbtnNyquistGraph_Click);
			this.tsbtnRsCsFreqGraph.Click += new System.EventHandler(this.tsbtnErefDivIvsTimeGraph_Click);
			this.tsbtnZreVdcvsTimeGraph.Click += new System.EventHandler(this.tsbtnZreVdcvsTimeGraph_Click);
			this.tsbtnCsCpvsTimeGraph.Click += new System.EventHandler(this.tsbtnCsCpvsTimeGraph_Click);
			this.tsbtnVdcTempvsTime.Click += new System.EventHandler(this.tsbtnVdcTempvsTime_Click);
			this.tsbtnEocTempvsTime.Click += new System.EventHandler(this.tsbtnEocTempvsTime_Click);
			this.tsbtnAcvsV.Click += new System.EventHandler(this.tsbtnAcvsV_Click);
			this.tsbtnViewHideRestData.CheckedChanged += new System.EventHandler(this.tsbtnGeneralViewHideRestData_CheckedChanged);
			this.tsbtnViewHideRestData.Click += new System.EventHandler(this.tsbtnGeneralViewHideRestData_Click);
			this.tsbtnPlotAdvSetting.Click += new System.EventHandler(this.tsbtnPlotAdvSetting_Click);
			this.tsbtnUpdatingGraph.Click += new System.EventHandler(this.tsbtnUpdatingGraph_Click);
			this.tsbtnRedraw.Click += new System.EventHandler(this.tsbtnRedraw_Click);
			this.tsbtnInitGraphSize.Click += new System.EventHandler(this.tsbtnInitGraphSize_Click);
			this.tsbtnSetZoomMode.Click += new System.EventHandler(this.tsbtnSetZoomMode_Click);
			this.tsbtnSetMoveMode.Click += new System.EventHandler(this.tsbtnSetMoveMode_Click);
			this.tsbtnCursorOnOff.CheckedChanged += new System.EventHandler(this.tsbtnCursorOnOff_CheckedChanged);
			this.tsbtnCursorOnOff.Click += new System.EventHandler(this.tsbtnGeneralCursorOnOff_Click);
			this.tsbtnLineOnOff.CheckedChanged += new System.EventHandler(this.tsbtnGeneralLineOnOff_CheckedChanged);
			this.tsbtnLineOnOff.Click += new System.EventHandler(this.tsbtnLineOnOff_Click);
			this.tsbtnPointOnOff.CheckedChanged += new System.EventHandler(this.tsbtnGeneralPointOnOff_CheckedChanged);
			this.tsbtnPointOnOff.Click += new System.EventHandler(this.tsbtnGeneralPointOnOff_Click);
			this.tsbtnGridOnOff.CheckedChanged += new System.EventHandler(this.tsbtnGridOnOff_CheckedChanged);
			this.tsbtnGridOnOff.Click += new System.EventHandler(this.tsbtnGeneralGridOnOff_Click);
			this.tsbtnLegendOnOff.CheckedChanged += new System.EventHandler(this.tsbtnGeneralLegendOnOff_CheckedChanged);
			this.tsbtnViewScheduleInfor.Click += new System.EventHandler(this.tsbtnViewScheduleInfor_Click);
			this.tsbtnDataEditor.Click += new System.EventHandler(this.tsbtnDataEditor_Click);
			this.tsbtnSaveAsTextFile.Click += new System.EventHandler(this.tsbtnSaveAsTextFile_Click);
			this.tsbtnExportToExcel.Click += new System.EventHandler(this.tsbtnExportToExcel_Click);
			this.tsbtnCopyGraphToClipboard.Click += new System.EventHandler(this.tsbtnCopyGraphToClipboard_Click);
			this.tsbtnPrintGraph.Click += new System.EventHandler(this.tsbtnPrintGraph_Click);
			this.tsbtnRunZMan.Click += new System.EventHandler(this.tsbtnRunZMan_Click);
			// 
			// imageList_Treeview
			// 
			this.imageList_Treeview.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList_Treeview.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// contextMenuFolder
			// 
			this.contextMenuFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openToolStrip,
			this.reloadToolStrip});
			this.contextMenuFolder.Name = "contextMenuFolder";
			this.openToolStrip.Name = "openToolStrip";
			this.openToolStrip.Text = "Open";
			this.reloadToolStrip.Name = "reloadToolStrip";
			this.reloadToolStrip.Text = "Reload";
			// 
			// printDocGraph
			// 
			this.printDocGraph.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocGraph_PrintPage);
			// 
			// graphPrintPreviewDialog
			// 
			this.graphPrintPreviewDialog.Document = this.printDocGraph;
			this.graphPrintPreviewDialog.Name = "graphPrintPreviewDialog";
			// 
			// c1SplitContainer1
			// 
			this.c1SplitContainer1.Controls.Add(this.c1SplitterPanel1);
			this.c1SplitContainer1.Controls.Add(this.c1SplitterPanel2);
			this.c1SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer1.Name = "c1SplitContainer1";
			// 
			// c1SplitterPanel1
			// 
			this.c1SplitterPanel1.Controls.Add(this.scGraph);
			this.c1SplitterPanel1.Name = "c1SplitterPanel1";
			this.c1SplitterPanel1.Text = "Graph";
			// 
			// c1SplitterPanel2
			// 
			this.c1SplitterPanel2.Controls.Add(this.c1FlexGridLegend);
			this.c1SplitterPanel2.Name = "c1SplitterPanel2";
			this.c1SplitterPanel2.Text = "Legend";
			this.c1SplitterPanel2.Width = 240;
			this.c1SplitterPanel2.VisibleChanged += new System.EventHandler(this.c1SplitterPanel2_VisibleChanged);
			// 
			// scGraph
			// 
			this.scGraph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
			this.xyCursor});
			this.scGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scGraph.Name = "scGraph";
			this.scGraph.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
			this.scatterPlot1});
			this.scGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
			this.xAxis1});
			this.scGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
			this.yAxis1});
			this.scGraph.InteractionModeDefaultChanged += new System.EventHandler(this.scGraph_InteractionModeDefaultChanged);
			this.scGraph.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scGraph_KeyDown);
			this.scGraph.Zoom += new NationalInstruments.UI.ActionEventHandler(this.scGraph_Zoom);
			this.scGraph.Pan += new NationalInstruments.UI.ActionEventHandler(this.scGraph_Pan);
			this.scGraph.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this.scGraph_XAxisRangeChanged);
			this.scGraph.YAxisRangeChanged += new NationalInstruments.UI.YAxisEventHandler(this.scGraph_YAxisRangeChanged);
			this.scGraph.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.scGraph_AfterMoveCursor);
			this.scGraph.PlotAreaMouseDown += new System.Windows.Forms.MouseEventHandler(this.scGraph_PlotAreaMouseDown);
			this.scGraph.PlotAreaMouseUp += new System.Windows.Forms.MouseEventHandler(this.scGraph_PlotAreaMouseUp);
			this.scGraph.PlotAreaMouseMove += new System.Windows.Forms.MouseEventHandler(this.scGraph_PlotAreaMouseMove);
			this.scGraph.PlotAreaMouseWheel += new System.Windows.Forms.MouseEventHandler(this.scGraph_PlotAreaMouseWheel);
			this.scGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.scGraph_Paint);
			// 
			// xyCursor
			// 
			this.xyCursor.Plot = this.scatterPlot1;
			this.xyCursor.Visible = false;
			// 
			// scatterPlot1
			// 
			this.scatterPlot1.XAxis = this.xAxis1;
			this.scatterPlot1.YAxis = this.yAxis1;
			// 
			// c1FlexGridLegend
			// 
			this.c1FlexGridLegend.Cols.Count = 1;
			this.c1FlexGridLegend.Cols.Fixed = 0;
			this.c1FlexGridLegend.Cols[0].Width = 236;
			this.c1FlexGridLegend.Rows.Count = 0;
			this.c1FlexGridLegend.Rows.Fixed = 0;
			this.c1FlexGridLegend.Tree.Column = 0;
			this.c1FlexGridLegend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1FlexGridLegend.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.c1FlexGridLegend.Name = "c1FlexGridLegend";
			this.c1FlexGridLegend.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.c1FlexGridLegend_OwnerDrawCell);
			this.c1FlexGridLegend.SelChange += new System.EventHandler(this.c1FlexGridLegend_SelChange);
			this.c1FlexGridLegend.CellChecked += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridLegend_CellChecked);
			this.c1FlexGridLegend.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1FlexGridLegend_MouseMove);
			this.c1FlexGridLegend.MouseClick += new System.Windows.Forms.MouseEventHandler(this.c1FlexGridLegend_MouseClick);
			this.c1FlexGridLegend.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tvList_PreviewKeyDown);
			// 
			// c1StatusBar1
			// 
			this.c1StatusBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ribbonLabel1,
			this.ribbonProgressBar1,
			this.ribbonLabel2});
			this.c1StatusBar1.Name = "c1StatusBar1";
			this.ribbonLabel1.Name = "ribbonLabel1";
			this.ribbonProgressBar1.Name = "ribbonProgressBar1";
			this.ribbonProgressBar1.Visible = false;
			this.ribbonLabel2.Name = "ribbonLabel2";
			this.ribbonLabel2.Visible = false;
			// 
			// timerCheckBgWorker
			// 
			this.timerCheckBgWorker.Tick += new System.EventHandler(this.timerCheckBgWorker_Tick);
			// 
			// EisGraphForm
			// 
			this.AllowDrop = true;
			this.ClientSize = new System.Drawing.Size(1100, 680);
			this.Controls.Add(this.c1SplitContainer1);
			this.Controls.Add(this.toolStrip_Bottom);
			this.Controls.Add(this.toolStrip_Top);
			this.Controls.Add(this.c1StatusBar1);
			this.Name = "EisGraphForm";
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.FormEISGraph_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGeneralGraph_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_GeneralGraph_FormClosed);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form_GeneralGraph_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.Form_GeneralGraph_DragOver);
			this.toolStrip_Top.ResumeLayout(false);
			this.toolStrip_Top.PerformLayout();
			this.toolStrip_Bottom.ResumeLayout(false);
			this.toolStrip_Bottom.PerformLayout();
			this.contextMenuFolder.ResumeLayout(false);
			this.c1SplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scGraph)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xyCursor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridLegend)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
