namespace WELNOVAN
{
    partial class frm3DPlot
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm3DPlot));
            this.axCWGraph3D = new AxCW3DGraphLib.AxCWGraph3D();
            this.ctms3DGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportImageToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xYPlaneProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yZPlaneProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.xZPlaneProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.onlyShowProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectionStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.orthographicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curvePlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.surfacePlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hiddenLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.surfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.surfaceLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.surfaceNormalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contourLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.surfaceContourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.axCWGraph3D)).BeginInit();
            this.ctms3DGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // axCWGraph3D1
            // 
            this.axCWGraph3D.ContextMenuStrip = this.ctms3DGraph;
            this.axCWGraph3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axCWGraph3D.Location = new System.Drawing.Point(0, 0);
            this.axCWGraph3D.Name = "axCWGraph3D1";
            this.axCWGraph3D.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axCWGraph3D1.OcxState")));
            this.axCWGraph3D.Size = new System.Drawing.Size(663, 627);
            this.axCWGraph3D.TabIndex = 0;
            this.axCWGraph3D.MouseDownEvent += new AxCW3DGraphLib._DCWGraph3DEvents_MouseDownEventHandler(this.axCWGraph3D1_MouseDownEvent);
            this.axCWGraph3D.PlotAreaMouseDown += new AxCW3DGraphLib._DCWGraph3DEvents_PlotAreaMouseDownEventHandler(this.axCWGraph3D1_PlotAreaMouseDown);
            // 
            // ctms3DGraph
            // 
            this.ctms3DGraph.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctms3DGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.toolStripSeparator1,
            this.projectionStyleToolStripMenuItem,
            this.graphStyleToolStripMenuItem,
            this.toolStripSeparator3,
            this.exportImageToClipboardToolStripMenuItem});
            this.ctms3DGraph.Name = "ctms3DGraph";
            this.ctms3DGraph.Size = new System.Drawing.Size(250, 126);
            // 
            // exportImageToClipboardToolStripMenuItem
            // 
            this.exportImageToClipboardToolStripMenuItem.Name = "exportImageToClipboardToolStripMenuItem";
            this.exportImageToClipboardToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.exportImageToClipboardToolStripMenuItem.Text = "Export Image to Clipboard";
            this.exportImageToClipboardToolStripMenuItem.Click += new System.EventHandler(this.exportImageToClipboardToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xYPlaneProjectionToolStripMenuItem,
            this.xZPlaneProjectionToolStripMenuItem,
            this.yZPlaneProjectionToolStripMenuItem,
            this.toolStripSeparator2,
            this.onlyShowProjectionToolStripMenuItem});
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.showToolStripMenuItem.Text = "Show";
            // 
            // xYPlaneProjectionToolStripMenuItem
            // 
            this.xYPlaneProjectionToolStripMenuItem.CheckOnClick = true;
            this.xYPlaneProjectionToolStripMenuItem.Name = "xYPlaneProjectionToolStripMenuItem";
            this.xYPlaneProjectionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.xYPlaneProjectionToolStripMenuItem.Text = "X-Y Plane Projection";
            this.xYPlaneProjectionToolStripMenuItem.Click += new System.EventHandler(this.xYPlaneProjectionToolStripMenuItem_Click);
            // 
            // yZPlaneProjectionToolStripMenuItem
            // 
            this.yZPlaneProjectionToolStripMenuItem.CheckOnClick = true;
            this.yZPlaneProjectionToolStripMenuItem.Name = "yZPlaneProjectionToolStripMenuItem";
            this.yZPlaneProjectionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.yZPlaneProjectionToolStripMenuItem.Text = "Y-Z Plane Projection";
            this.yZPlaneProjectionToolStripMenuItem.Click += new System.EventHandler(this.yZPlaneProjectionToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(246, 6);
            // 
            // xZPlaneProjectionToolStripMenuItem
            // 
            this.xZPlaneProjectionToolStripMenuItem.CheckOnClick = true;
            this.xZPlaneProjectionToolStripMenuItem.Name = "xZPlaneProjectionToolStripMenuItem";
            this.xZPlaneProjectionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.xZPlaneProjectionToolStripMenuItem.Text = "X-Z Plane Projection";
            this.xZPlaneProjectionToolStripMenuItem.Click += new System.EventHandler(this.xZPlaneProjectionToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(211, 6);
            // 
            // onlyShowProjectionToolStripMenuItem
            // 
            this.onlyShowProjectionToolStripMenuItem.CheckOnClick = true;
            this.onlyShowProjectionToolStripMenuItem.Name = "onlyShowProjectionToolStripMenuItem";
            this.onlyShowProjectionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.onlyShowProjectionToolStripMenuItem.Text = "Only Show Projection";
            this.onlyShowProjectionToolStripMenuItem.Click += new System.EventHandler(this.onlyShowProjectionToolStripMenuItem_Click);
            // 
            // projectionStyleToolStripMenuItem
            // 
            this.projectionStyleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orthographicToolStripMenuItem,
            this.perspectiveToolStripMenuItem});
            this.projectionStyleToolStripMenuItem.Name = "projectionStyleToolStripMenuItem";
            this.projectionStyleToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.projectionStyleToolStripMenuItem.Text = "Projection Style";
            // 
            // graphStyleToolStripMenuItem
            // 
            this.graphStyleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.curvePlotToolStripMenuItem,
            this.surfacePlotToolStripMenuItem});
            this.graphStyleToolStripMenuItem.Name = "graphStyleToolStripMenuItem";
            this.graphStyleToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.graphStyleToolStripMenuItem.Text = "Graph Style";
            this.graphStyleToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(246, 6);
            // 
            // orthographicToolStripMenuItem
            // 
            this.orthographicToolStripMenuItem.CheckOnClick = true;
            this.orthographicToolStripMenuItem.Name = "orthographicToolStripMenuItem";
            this.orthographicToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.orthographicToolStripMenuItem.Text = "Orthographic";
            this.orthographicToolStripMenuItem.Click += new System.EventHandler(this.orthographicToolStripMenuItem_Click);
            // 
            // perspectiveToolStripMenuItem
            // 
            this.perspectiveToolStripMenuItem.Checked = true;
            this.perspectiveToolStripMenuItem.CheckOnClick = true;
            this.perspectiveToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perspectiveToolStripMenuItem.Name = "perspectiveToolStripMenuItem";
            this.perspectiveToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.perspectiveToolStripMenuItem.Text = "Perspective";
            this.perspectiveToolStripMenuItem.Click += new System.EventHandler(this.perspectiveToolStripMenuItem_Click);
            // 
            // curvePlotToolStripMenuItem
            // 
            this.curvePlotToolStripMenuItem.Name = "curvePlotToolStripMenuItem";
            this.curvePlotToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.curvePlotToolStripMenuItem.Text = "Curve Plot";
            // 
            // surfacePlotToolStripMenuItem
            // 
            this.surfacePlotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lineToolStripMenuItem,
            this.pointToolStripMenuItem,
            this.linePointToolStripMenuItem,
            this.hiddenLineToolStripMenuItem,
            this.surfaceToolStripMenuItem,
            this.surfaceLineToolStripMenuItem,
            this.surfaceNormalToolStripMenuItem,
            this.contourLineToolStripMenuItem,
            this.surfaceContourToolStripMenuItem});
            this.surfacePlotToolStripMenuItem.Name = "surfacePlotToolStripMenuItem";
            this.surfacePlotToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.surfacePlotToolStripMenuItem.Text = "Surface Plot";
            // 
            // lineToolStripMenuItem
            // 
            this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
            this.lineToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.lineToolStripMenuItem.Text = "Line";
            this.lineToolStripMenuItem.Click += new System.EventHandler(this.lineToolStripMenuItem_Click);
            // 
            // pointToolStripMenuItem
            // 
            this.pointToolStripMenuItem.Name = "pointToolStripMenuItem";
            this.pointToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.pointToolStripMenuItem.Text = "Point";
            this.pointToolStripMenuItem.Click += new System.EventHandler(this.lineToolStripMenuItem_Click);
            // 
            // linePointToolStripMenuItem
            // 
            this.linePointToolStripMenuItem.Name = "linePointToolStripMenuItem";
            this.linePointToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.linePointToolStripMenuItem.Text = "Line + Point";
            this.linePointToolStripMenuItem.Click += new System.EventHandler(this.lineToolStripMenuItem_Click);
            // 
            // hiddenLineToolStripMenuItem
            // 
            this.hiddenLineToolStripMenuItem.Name = "hiddenLineToolStripMenuItem";
            this.hiddenLineToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.hiddenLineToolStripMenuItem.Text = "Hidden Line";
            // 
            // surfaceToolStripMenuItem
            // 
            this.surfaceToolStripMenuItem.Name = "surfaceToolStripMenuItem";
            this.surfaceToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.surfaceToolStripMenuItem.Text = "Surface";
            // 
            // surfaceLineToolStripMenuItem
            // 
            this.surfaceLineToolStripMenuItem.Name = "surfaceLineToolStripMenuItem";
            this.surfaceLineToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.surfaceLineToolStripMenuItem.Text = "Surface + Line";
            // 
            // surfaceNormalToolStripMenuItem
            // 
            this.surfaceNormalToolStripMenuItem.Name = "surfaceNormalToolStripMenuItem";
            this.surfaceNormalToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.surfaceNormalToolStripMenuItem.Text = "Surface Normal";
            // 
            // contourLineToolStripMenuItem
            // 
            this.contourLineToolStripMenuItem.Name = "contourLineToolStripMenuItem";
            this.contourLineToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.contourLineToolStripMenuItem.Text = "Contour Line";
            // 
            // surfaceContourToolStripMenuItem
            // 
            this.surfaceContourToolStripMenuItem.Name = "surfaceContourToolStripMenuItem";
            this.surfaceContourToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.surfaceContourToolStripMenuItem.Text = "Surface Contour";
            // 
            // frm3DPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 627);
            this.Controls.Add(this.axCWGraph3D);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm3DPlot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm3DPlot";
            ((System.ComponentModel.ISupportInitialize)(this.axCWGraph3D)).EndInit();
            this.ctms3DGraph.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AxCW3DGraphLib.AxCWGraph3D axCWGraph3D;
        private System.Windows.Forms.ContextMenuStrip ctms3DGraph;
        private System.Windows.Forms.ToolStripMenuItem exportImageToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xYPlaneProjectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yZPlaneProjectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xZPlaneProjectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem onlyShowProjectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem projectionStyleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orthographicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem perspectiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphStyleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem curvePlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem surfacePlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linePointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hiddenLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem surfaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem surfaceLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem surfaceNormalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contourLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem surfaceContourToolStripMenuItem;
    }
}
