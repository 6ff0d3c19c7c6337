namespace jalreLin
{
    partial class ImoCommander_MapHausUebersicht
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
            this.labelTitel = new System.Windows.Forms.Label();
            this.flowLayoutPanelZahlen = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAnalysieren = new System.Windows.Forms.Button();
            this.buttonSchliessen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitel
            // 
            this.labelTitel.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitel.Location = new System.Drawing.Point(12, 9);
            this.labelTitel.Name = "labelTitel";
            this.labelTitel.Size = new System.Drawing.Size(520, 30);
            this.labelTitel.TabIndex = 0;
            // 
            // flowLayoutPanelZahlen
            // 
            this.flowLayoutPanelZahlen.AutoScroll = true;
            this.flowLayoutPanelZahlen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelZahlen.Location = new System.Drawing.Point(12, 45);
            this.flowLayoutPanelZahlen.Name = "flowLayoutPanelZahlen";
            this.flowLayoutPanelZahlen.Size = new System.Drawing.Size(540, 560);
            this.flowLayoutPanelZahlen.TabIndex = 1;
            this.flowLayoutPanelZahlen.WrapContents = false;
            // 
            // buttonAnalysieren
            // 
            this.buttonAnalysieren.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.buttonAnalysieren.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAnalysieren.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAnalysieren.Location = new System.Drawing.Point(264, 615);
            this.buttonAnalysieren.Name = "buttonAnalysieren";
            this.buttonAnalysieren.Size = new System.Drawing.Size(141, 27);
            this.buttonAnalysieren.TabIndex = 2;
            this.buttonAnalysieren.Text = "Haus analysieren";
            this.buttonAnalysieren.UseVisualStyleBackColor = false;
            this.buttonAnalysieren.Click += new System.EventHandler(this.buttonAnalysieren_Click);
            // 
            // buttonSchliessen
            // 
            this.buttonSchliessen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.buttonSchliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSchliessen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSchliessen.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSchliessen.Location = new System.Drawing.Point(411, 615);
            this.buttonSchliessen.Name = "buttonSchliessen";
            this.buttonSchliessen.Size = new System.Drawing.Size(141, 27);
            this.buttonSchliessen.TabIndex = 3;
            this.buttonSchliessen.Text = "Schliessen";
            this.buttonSchliessen.UseVisualStyleBackColor = false;
            // 
            // ImoCommander_MapHausUebersicht
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.CancelButton = this.buttonSchliessen;
            this.ClientSize = new System.Drawing.Size(564, 654);
            this.Controls.Add(this.labelTitel);
            this.Controls.Add(this.flowLayoutPanelZahlen);
            this.Controls.Add(this.buttonAnalysieren);
            this.Controls.Add(this.buttonSchliessen);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImoCommander_MapHausUebersicht";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Haus Uebersicht";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelTitel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelZahlen;
        private System.Windows.Forms.Button buttonAnalysieren;
        private System.Windows.Forms.Button buttonSchliessen;
    }
}
