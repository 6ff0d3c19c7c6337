namespace jalreLin
{
    partial class ImoCommander_Login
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
            this.labelBenutzer = new System.Windows.Forms.Label();
            this.textBoxBenutzer = new System.Windows.Forms.TextBox();
            this.labelPasswort = new System.Windows.Forms.Label();
            this.textBoxPasswort = new System.Windows.Forms.TextBox();
            this.buttonAnmelden = new System.Windows.Forms.Button();
            this.buttonAbbrechen = new System.Windows.Forms.Button();
            this.labelMeldung = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelBenutzer
            // 
            this.labelBenutzer.AutoSize = true;
            this.labelBenutzer.Location = new System.Drawing.Point(12, 12);
            this.labelBenutzer.Name = "labelBenutzer";
            this.labelBenutzer.Size = new System.Drawing.Size(62, 17);
            this.labelBenutzer.TabIndex = 0;
            this.labelBenutzer.Text = "Benutzer";
            // 
            // textBoxBenutzer
            // 
            this.textBoxBenutzer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.textBoxBenutzer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxBenutzer.ForeColor = System.Drawing.Color.White;
            this.textBoxBenutzer.Location = new System.Drawing.Point(15, 34);
            this.textBoxBenutzer.Name = "textBoxBenutzer";
            this.textBoxBenutzer.Size = new System.Drawing.Size(294, 25);
            this.textBoxBenutzer.TabIndex = 1;
            // 
            // labelPasswort
            // 
            this.labelPasswort.AutoSize = true;
            this.labelPasswort.Location = new System.Drawing.Point(12, 68);
            this.labelPasswort.Name = "labelPasswort";
            this.labelPasswort.Size = new System.Drawing.Size(62, 17);
            this.labelPasswort.TabIndex = 2;
            this.labelPasswort.Text = "Passwort";
            // 
            // textBoxPasswort
            // 
            this.textBoxPasswort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.textBoxPasswort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPasswort.ForeColor = System.Drawing.Color.White;
            this.textBoxPasswort.Location = new System.Drawing.Point(15, 90);
            this.textBoxPasswort.Name = "textBoxPasswort";
            this.textBoxPasswort.PasswordChar = '*';
            this.textBoxPasswort.Size = new System.Drawing.Size(294, 25);
            this.textBoxPasswort.TabIndex = 3;
            // 
            // buttonAnmelden
            // 
            this.buttonAnmelden.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.buttonAnmelden.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAnmelden.Location = new System.Drawing.Point(75, 158);
            this.buttonAnmelden.Name = "buttonAnmelden";
            this.buttonAnmelden.Size = new System.Drawing.Size(114, 27);
            this.buttonAnmelden.TabIndex = 4;
            this.buttonAnmelden.Text = "Anmelden";
            this.buttonAnmelden.UseVisualStyleBackColor = false;
            this.buttonAnmelden.Click += new System.EventHandler(this.buttonAnmelden_Click);
            // 
            // buttonAbbrechen
            // 
            this.buttonAbbrechen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.buttonAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbrechen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAbbrechen.Location = new System.Drawing.Point(195, 158);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.Size = new System.Drawing.Size(114, 27);
            this.buttonAbbrechen.TabIndex = 5;
            this.buttonAbbrechen.Text = "Abbrechen";
            this.buttonAbbrechen.UseVisualStyleBackColor = false;
            // 
            // labelMeldung
            // 
            this.labelMeldung.Location = new System.Drawing.Point(12, 124);
            this.labelMeldung.Name = "labelMeldung";
            this.labelMeldung.Size = new System.Drawing.Size(297, 25);
            this.labelMeldung.TabIndex = 6;
            // 
            // ImoCommander_Login
            // 
            this.AcceptButton = this.buttonAnmelden;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.CancelButton = this.buttonAbbrechen;
            this.ClientSize = new System.Drawing.Size(324, 197);
            this.Controls.Add(this.labelBenutzer);
            this.Controls.Add(this.textBoxBenutzer);
            this.Controls.Add(this.labelPasswort);
            this.Controls.Add(this.textBoxPasswort);
            this.Controls.Add(this.labelMeldung);
            this.Controls.Add(this.buttonAnmelden);
            this.Controls.Add(this.buttonAbbrechen);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImoCommander_Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "imoCommander Anmeldung";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelBenutzer;
        private System.Windows.Forms.TextBox textBoxBenutzer;
        private System.Windows.Forms.Label labelPasswort;
        private System.Windows.Forms.TextBox textBoxPasswort;
        private System.Windows.Forms.Button buttonAnmelden;
        private System.Windows.Forms.Button buttonAbbrechen;
        private System.Windows.Forms.Label labelMeldung;
    }
}
