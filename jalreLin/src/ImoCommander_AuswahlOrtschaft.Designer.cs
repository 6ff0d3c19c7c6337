namespace jalreLin
{
    partial class ImoCommander_AuswahlOrtschaft
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBoxOrtschaft = this.AddFeld("Ortschaft", "Ortschaft");
            this.textBoxPLZ = this.AddFeld("PLZ", "PLZ");
            // 
            // ImoCommander_AuswahlOrtschaft
            // 
            this.Name = "ImoCommander_AuswahlOrtschaft";
            this.Text = "Ortschaft suchen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxOrtschaft;
        private System.Windows.Forms.TextBox textBoxPLZ;
    }
}
