using System;
using System.Windows.Forms;
using imoAPI;

namespace jalreLin
{
    /// <summary>
    /// Login to the listing service. A token, with or without licence, closes the dialog with OK; a
    /// refused login or an unreachable service is told and the dialog stays open.
    /// </summary>
    public partial class ImoCommander_Login : Form
    {
        public ImoCommander_Login()
        {
            InitializeComponent();
        }

        private void buttonAnmelden_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            APIController.RunLogin(textBoxBenutzer.Text.Trim(), textBoxPasswort.Text);
            Cursor = Cursors.Default;
            switch (APIController.LoginStatusRaport)
            {
                case APIController.ApiLoginStatusRaport.ReachableTokenUserFreig:
                case APIController.ApiLoginStatusRaport.ReachableToken:
                    DialogResult = DialogResult.OK;
                    break;
                case APIController.ApiLoginStatusRaport.Reachable:
                    labelMeldung.Text = "Benutzername oder Passwort ist falsch.";
                    textBoxPasswort.Clear();
                    textBoxPasswort.Focus();
                    break;
                default:
                    labelMeldung.Text = "Der imoCommander-Dienst ist nicht erreichbar.";
                    break;
            }
        }
    }
}
