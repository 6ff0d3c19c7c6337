namespace jalreLin
{
    partial class imoCommander_Map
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(imoCommander_Map));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.sfMap1 = new EGIS.Controls.SFMap();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.hausUebersichtAnzeigen = new System.Windows.Forms.ToolStripMenuItem();
            this.hausAnalysieren = new System.Windows.Forms.ToolStripMenuItem();
            this.gemeindeAnalysierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ortschaftAnalysierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regionAnalysierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regionbildschirmausschnittFestlegenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regionzeichnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regionBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.gemeindeSuchen = new System.Windows.Forms.ToolStripLabel();
            this.ortschaftSuchen = new System.Windows.Forms.ToolStripLabel();
            this.hausSuchen = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelLADE = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonLade = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.backgroundWorker1LoadInserat = new System.ComponentModel.BackgroundWorker();
            this.ofdShapefile = new System.Windows.Forms.OpenFileDialog();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.treeView1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1600, 768);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ForeColor = System.Drawing.Color.White;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(3, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(294, 762);
            this.treeView1.TabIndex = 1;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TREEVIEW_DB.png");
            this.imageList1.Images.SetKeyName(1, "TREEVIEW_TABLE.png");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.sfMap1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(303, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1294, 762);
            this.panel1.TabIndex = 2;
            // 
            // sfMap1
            // 
            this.sfMap1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sfMap1.CentrePoint2D = ((EGIS.ShapeFileLib.PointD)(resources.GetObject("sfMap1.CentrePoint2D")));
            this.sfMap1.ContextMenuStrip = this.contextMenuStrip1;
            this.sfMap1.Cursor = System.Windows.Forms.Cursors.Default;
            this.sfMap1.DefaultMapCursor = System.Windows.Forms.Cursors.Default;
            this.sfMap1.DefaultSelectionCursor = System.Windows.Forms.Cursors.Hand;
            this.sfMap1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sfMap1.Location = new System.Drawing.Point(0, 0);
            this.sfMap1.MapBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.sfMap1.Name = "sfMap1";
            this.sfMap1.PanSelectMode = EGIS.Controls.PanSelectMode.Pan;
            this.sfMap1.RenderQuality = EGIS.ShapeFileLib.RenderQuality.Auto;
            this.sfMap1.Size = new System.Drawing.Size(1292, 760);
            this.sfMap1.TabIndex = 0;
            this.sfMap1.UseMemoryStreams = false;
            this.sfMap1.UseMercatorProjection = false;
            this.sfMap1.ZoomLevel = 1D;
            this.sfMap1.ZoomToSelectedExtentWhenCtrlKeydown = false;
            this.sfMap1.ZoomLevelChanged += new System.EventHandler<System.EventArgs>(this.sfMap1_ZoomLevelChanged);
            this.sfMap1.PaintMapBackground += new System.EventHandler<System.Windows.Forms.PaintEventArgs>(this.sfMap1_PaintBackground);
            this.sfMap1.MapDoubleClick += new System.EventHandler<EGIS.Controls.SFMap.MapDoubleClickedEventArgs>(this.sfMap1_MapDoubleClick);
            this.sfMap1.Paint += new System.Windows.Forms.PaintEventHandler(this.sfMap1_Paint);
            this.sfMap1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.haus_Click);
            this.sfMap1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.sfMap1_MouseDoubleClick);
            this.sfMap1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sfMap1_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hausUebersichtAnzeigen,
            this.hausAnalysieren,
            this.gemeindeAnalysierenToolStripMenuItem,
            this.ortschaftAnalysierenToolStripMenuItem,
            this.regionAnalysierenToolStripMenuItem,
            this.regionToolStripMenuItem,
            this.regionBearbeitenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(207, 228);
            // 
            // hausUebersichtAnzeigen
            // 
            this.hausUebersichtAnzeigen.Image = global::jalreLin.Properties.Resources.CONTEXT_ANGABEN;
            this.hausUebersichtAnzeigen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.hausUebersichtAnzeigen.Name = "hausUebersichtAnzeigen";
            this.hausUebersichtAnzeigen.Size = new System.Drawing.Size(206, 32);
            this.hausUebersichtAnzeigen.Text = "Haus Uebersicht";
            this.hausUebersichtAnzeigen.Click += new System.EventHandler(this.hausUebersichtAnzeigen_Click);
            // 
            // hausAnalysieren
            // 
            this.hausAnalysieren.Image = ((System.Drawing.Image)(resources.GetObject("hausAnalysieren.Image")));
            this.hausAnalysieren.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.hausAnalysieren.Name = "hausAnalysieren";
            this.hausAnalysieren.Size = new System.Drawing.Size(206, 32);
            this.hausAnalysieren.Text = "Haus Analysieren";
            this.hausAnalysieren.Click += new System.EventHandler(this.hausAnalysieren_Click);
            // 
            // gemeindeAnalysierenToolStripMenuItem
            // 
            this.gemeindeAnalysierenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("gemeindeAnalysierenToolStripMenuItem.Image")));
            this.gemeindeAnalysierenToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gemeindeAnalysierenToolStripMenuItem.Name = "gemeindeAnalysierenToolStripMenuItem";
            this.gemeindeAnalysierenToolStripMenuItem.Size = new System.Drawing.Size(206, 32);
            this.gemeindeAnalysierenToolStripMenuItem.Text = "Gemeinde Analysieren";
            this.gemeindeAnalysierenToolStripMenuItem.Click += new System.EventHandler(this.gemeindeAnalysierenToolStripMenuItem_Click);
            // 
            // ortschaftAnalysierenToolStripMenuItem
            // 
            this.ortschaftAnalysierenToolStripMenuItem.Image = global::jalreLin.Properties.Resources.CONTEXT_ORTSCHAFT2;
            this.ortschaftAnalysierenToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ortschaftAnalysierenToolStripMenuItem.Name = "ortschaftAnalysierenToolStripMenuItem";
            this.ortschaftAnalysierenToolStripMenuItem.Size = new System.Drawing.Size(206, 32);
            this.ortschaftAnalysierenToolStripMenuItem.Text = "Ortschaft Analysieren";
            this.ortschaftAnalysierenToolStripMenuItem.Click += new System.EventHandler(this.ortschaftAnalysierenToolStripMenuItem_Click);
            // 
            // regionAnalysierenToolStripMenuItem
            // 
            this.regionAnalysierenToolStripMenuItem.Image = global::jalreLin.Properties.Resources.CONTEXT_REGION_ANALYSIEREN;
            this.regionAnalysierenToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.regionAnalysierenToolStripMenuItem.Name = "regionAnalysierenToolStripMenuItem";
            this.regionAnalysierenToolStripMenuItem.Size = new System.Drawing.Size(206, 32);
            this.regionAnalysierenToolStripMenuItem.Text = "Region Analysieren";
            this.regionAnalysierenToolStripMenuItem.Click += new System.EventHandler(this.regionAnalysierenToolStripMenuItem_Click);
            // 
            // regionToolStripMenuItem
            // 
            this.regionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.regionbildschirmausschnittFestlegenToolStripMenuItem,
            this.regionzeichnenToolStripMenuItem});
            this.regionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("regionToolStripMenuItem.Image")));
            this.regionToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.regionToolStripMenuItem.Name = "regionToolStripMenuItem";
            this.regionToolStripMenuItem.Size = new System.Drawing.Size(206, 32);
            this.regionToolStripMenuItem.Text = "Region erstellen...";
            // 
            // regionbildschirmausschnittFestlegenToolStripMenuItem
            // 
            this.regionbildschirmausschnittFestlegenToolStripMenuItem.Image = global::jalreLin.Properties.Resources.CONTEXT_REGION_ZEICHNEN1;
            this.regionbildschirmausschnittFestlegenToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.regionbildschirmausschnittFestlegenToolStripMenuItem.Name = "regionbildschirmausschnittFestlegenToolStripMenuItem";
            this.regionbildschirmausschnittFestlegenToolStripMenuItem.Size = new System.Drawing.Size(247, 32);
            this.regionbildschirmausschnittFestlegenToolStripMenuItem.Text = "Region Bildschirmausschnitt...";
            this.regionbildschirmausschnittFestlegenToolStripMenuItem.Click += new System.EventHandler(this.regionbildschirmausschnittFestlegenToolStripMenuItem_Click);
            // 
            // regionzeichnenToolStripMenuItem
            // 
            this.regionzeichnenToolStripMenuItem.Image = global::jalreLin.Properties.Resources.CONTEXT_REGION_ZEICHNEN2;
            this.regionzeichnenToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.regionzeichnenToolStripMenuItem.Name = "regionzeichnenToolStripMenuItem";
            this.regionzeichnenToolStripMenuItem.Size = new System.Drawing.Size(247, 32);
            this.regionzeichnenToolStripMenuItem.Text = "Region Zeichnen...";
            this.regionzeichnenToolStripMenuItem.Click += new System.EventHandler(this.regionzeichnenToolStripMenuItem_Click);
            // 
            // regionBearbeitenToolStripMenuItem
            // 
            this.regionBearbeitenToolStripMenuItem.Image = global::jalreLin.Properties.Resources.CONTEXT_REGION_ANALYSIEREN_BEAB;
            this.regionBearbeitenToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.regionBearbeitenToolStripMenuItem.Name = "regionBearbeitenToolStripMenuItem";
            this.regionBearbeitenToolStripMenuItem.Size = new System.Drawing.Size(206, 32);
            this.regionBearbeitenToolStripMenuItem.Text = "Region bearbeiten";
            this.regionBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.regionBearbeitenToolStripMenuItem_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1600, 768);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1600, 800);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripLabel3,
            this.gemeindeSuchen,
            this.ortschaftSuchen,
            this.hausSuchen,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(1600, 32);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::jalreLin.Properties.Resources.toolstripsmall_Info;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(74, 29);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Helph!!";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel3.ForeColor = System.Drawing.Color.White;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(175, 29);
            this.toolStripLabel3.Text = "© OpenStreetMap contributors.";
            // 
            // gemeindeSuchen
            // 
            this.gemeindeSuchen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gemeindeSuchen.ForeColor = System.Drawing.Color.White;
            this.gemeindeSuchen.Margin = new System.Windows.Forms.Padding(0);
            this.gemeindeSuchen.Name = "gemeindeSuchen";
            this.gemeindeSuchen.Size = new System.Drawing.Size(120, 32);
            this.gemeindeSuchen.Text = "Gemeinde suchen...";
            this.gemeindeSuchen.Click += new System.EventHandler(this.gemeindeSuchen_Click);
            // 
            // ortschaftSuchen
            // 
            this.ortschaftSuchen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ortschaftSuchen.ForeColor = System.Drawing.Color.White;
            this.ortschaftSuchen.Margin = new System.Windows.Forms.Padding(0);
            this.ortschaftSuchen.Name = "ortschaftSuchen";
            this.ortschaftSuchen.Size = new System.Drawing.Size(114, 32);
            this.ortschaftSuchen.Text = "Ortschaft suchen...";
            this.ortschaftSuchen.Click += new System.EventHandler(this.ortschaftSuchen_Click);
            // 
            // hausSuchen
            // 
            this.hausSuchen.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.hausSuchen.ForeColor = System.Drawing.Color.White;
            this.hausSuchen.Name = "hausSuchen";
            this.hausSuchen.Size = new System.Drawing.Size(90, 29);
            this.hausSuchen.Text = "Haus suchen...";
            this.hausSuchen.Click += new System.EventHandler(this.hausSuchen_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 29);
            this.toolStripButton3.Text = "toolStripButton1";
            this.toolStripButton3.ToolTipText = "Lade...";
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHelp.Text = "toolStripButton1";
            this.toolStripButtonHelp.ToolTipText = "Helph!!";
            // 
            // toolStripLabelLADE
            // 
            this.toolStripLabelLADE.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelLADE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabelLADE.ForeColor = System.Drawing.Color.White;
            this.toolStripLabelLADE.Name = "toolStripLabelLADE";
            this.toolStripLabelLADE.Size = new System.Drawing.Size(88, 22);
            this.toolStripLabelLADE.Text = "Lade Region: ";
            // 
            // toolStripButtonLade
            // 
            this.toolStripButtonLade.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonLade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLade.Name = "toolStripButtonLade";
            this.toolStripButtonLade.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLade.Text = "toolStripButton1";
            this.toolStripButtonLade.ToolTipText = "Lade...";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.White;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(38, 22);
            this.toolStripLabel1.Text = "OPEN";
            this.toolStripLabel1.Click += new System.EventHandler(this.toolStripLabel1_Click_1);
            // 
            // backgroundWorker1LoadInserat
            // 
            this.backgroundWorker1LoadInserat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1LoadInserat_DoWork);
            this.backgroundWorker1LoadInserat.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1LoadInserat_RunWorkerCompleted);
            // 
            // ofdShapefile
            // 
            this.ofdShapefile.FileName = "openFileDialog1";
            this.ofdShapefile.Filter = "ESRI ShapeFile|*.shp";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.ForeColor = System.Drawing.Color.White;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(349, 22);
            this.toolStripLabel2.Text = "© Stadia Maps © OpenMapTiles © OpenStreetMap contributors.";
            // 
            // imoCommander_Map
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "imoCommander_Map";
            this.Size = new System.Drawing.Size(1600, 800);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
        private System.Windows.Forms.ToolStripLabel toolStripLabelLADE;
        private System.Windows.Forms.ToolStripButton toolStripButtonLade;
        private System.ComponentModel.BackgroundWorker backgroundWorker1LoadInserat;
        private EGIS.Controls.SFMap sfMap1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.OpenFileDialog ofdShapefile;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripLabel hausSuchen;
        private System.Windows.Forms.ToolStripLabel gemeindeSuchen;
        private System.Windows.Forms.ToolStripLabel ortschaftSuchen;
        private System.Windows.Forms.ToolStripMenuItem hausUebersichtAnzeigen;
        private System.Windows.Forms.ToolStripMenuItem hausAnalysieren;
        private System.Windows.Forms.ToolStripMenuItem gemeindeAnalysierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ortschaftAnalysierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem regionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem regionbildschirmausschnittFestlegenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem regionzeichnenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem regionAnalysierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem regionBearbeitenToolStripMenuItem;
    }
}
