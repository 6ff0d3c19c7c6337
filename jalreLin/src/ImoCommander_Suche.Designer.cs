namespace jalreLin
{
    partial class ImoCommander_Suche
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
            this.panelFelder = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSuchen = new System.Windows.Forms.Button();
            this.listBoxTreffer = new System.Windows.Forms.ListBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelFelder
            // 
            this.panelFelder.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelFelder.Location = new System.Drawing.Point(12, 12);
            this.panelFelder.Name = "panelFelder";
            this.panelFelder.Size = new System.Drawing.Size(420, 170);
            this.panelFelder.TabIndex = 0;
            this.panelFelder.WrapContents = false;
            // 
            // buttonSuchen
            // 
            this.buttonSuchen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.buttonSuchen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSuchen.Location = new System.Drawing.Point(15, 188);
            this.buttonSuchen.Name = "buttonSuchen";
            this.buttonSuchen.Size = new System.Drawing.Size(141, 27);
            this.buttonSuchen.TabIndex = 1;
            this.buttonSuchen.Text = "Suchen";
            this.buttonSuchen.UseVisualStyleBackColor = false;
            this.buttonSuchen.Click += new System.EventHandler(this.buttonSuchen_Click);
            // 
            // listBoxTreffer
            // 
            this.listBoxTreffer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.listBoxTreffer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxTreffer.ForeColor = System.Drawing.Color.White;
            this.listBoxTreffer.Location = new System.Drawing.Point(15, 225);
            this.listBoxTreffer.Name = "listBoxTreffer";
            this.listBoxTreffer.Size = new System.Drawing.Size(414, 160);
            this.listBoxTreffer.TabIndex = 2;
            this.listBoxTreffer.DoubleClick += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 398);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 17);
            this.labelStatus.TabIndex = 3;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.buttonOK.Enabled = false;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(195, 393);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(114, 27);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbrechen
            // 
            this.buttonAbbrechen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.buttonAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAbbrechen.Location = new System.Drawing.Point(315, 393);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.Size = new System.Drawing.Size(114, 27);
            this.buttonAbbrechen.TabIndex = 5;
            this.buttonAbbrechen.Text = "Abbrechen";
            this.buttonAbbrechen.UseVisualStyleBackColor = false;
            // 
            // ImoCommander_Suche
            // 
            this.AcceptButton = this.buttonSuchen;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.CancelButton = this.buttonAbbrechen;
            this.ClientSize = new System.Drawing.Size(444, 432);
            this.Controls.Add(this.panelFelder);
            this.Controls.Add(this.buttonSuchen);
            this.Controls.Add(this.listBoxTreffer);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAbbrechen);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImoCommander_Suche";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel panelFelder;
        private System.Windows.Forms.Button buttonSuchen;
        private System.Windows.Forms.ListBox listBoxTreffer;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbrechen;
    }
}
