namespace jalreLin
{
    partial class ImoCommander_AuswahlGem
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBoxGemeinde = this.AddFeld("Gemeinde", "Gemeinde");
            this.textBoxKanton = this.AddFeld("Kanton", "Kanton (Kürzel oder Name, freiwillig)");
            // 
            // ImoCommander_AuswahlGem
            // 
            this.Name = "ImoCommander_AuswahlGem";
            this.Text = "Gemeinde suchen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxGemeinde;
        private System.Windows.Forms.TextBox textBoxKanton;
    }
}
