namespace jalreLin
{
    partial class ImoCommander_AuswahlHaus
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBoxAdresse = this.AddFeld("Adresse", "Adresse");
            this.textBoxOrtschaft = this.AddFeld("Ortschaft", "Ortschaft (freiwillig)");
            this.textBoxPLZ = this.AddFeld("PLZ", "PLZ (freiwillig, mit der Ortschaft)");
            // 
            // ImoCommander_AuswahlHaus
            // 
            this.Name = "ImoCommander_AuswahlHaus";
            this.Text = "Haus suchen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxAdresse;
        private System.Windows.Forms.TextBox textBoxOrtschaft;
        private System.Windows.Forms.TextBox textBoxPLZ;
    }
}
