namespace jalreLin
{
    partial class ImoCommander_Main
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
            this.imoCommander_Map1 = new jalreLin.imoCommander_Map();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMeldung = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imoCommander_Map1
            // 
            this.imoCommander_Map1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imoCommander_Map1.Location = new System.Drawing.Point(0, 0);
            this.imoCommander_Map1.Name = "imoCommander_Map1";
            this.imoCommander_Map1.Size = new System.Drawing.Size(1600, 878);
            this.imoCommander_Map1.TabIndex = 0;
            this.imoCommander_Map1.OnEventHausNachOben += new jalreLin.imoCommander_Map.EventHandlerHaus(this.Map_Haus);
            this.imoCommander_Map1.OnEventGemeindeNachOben += new jalreLin.imoCommander_Map.EventHandlerGemeinde(this.Map_Gemeinde);
            this.imoCommander_Map1.OnEventOrtschaftNachOben += new jalreLin.imoCommander_Map.EventHandlerOrtschaft(this.Map_Ortschaft);
            this.imoCommander_Map1.OnEventRegionNachOben += new jalreLin.imoCommander_Map.EventHandlerRegion(this.Map_Region);
            this.imoCommander_Map1.OnEventRegionNeuAufbauen += new System.EventHandler(this.Map_RegionNeuAufbauen);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMeldung});
            this.statusStrip1.Location = new System.Drawing.Point(0, 878);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1600, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // toolStripStatusLabelMeldung
            // 
            this.toolStripStatusLabelMeldung.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabelMeldung.Name = "toolStripStatusLabelMeldung";
            this.toolStripStatusLabelMeldung.Size = new System.Drawing.Size(0, 17);
            // 
            // ImoCommander_Main
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.ClientSize = new System.Drawing.Size(1600, 900);
            this.Controls.Add(this.imoCommander_Map1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ImoCommander_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "imoCommander";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private jalreLin.imoCommander_Map imoCommander_Map1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMeldung;
    }
}
