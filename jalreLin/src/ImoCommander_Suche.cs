using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace jalreLin
{
    /// <summary>
    /// Common part of the search dialogs: the fields of the dialog, the search through the listing
    /// service and its matches in a list; OK takes over the chosen match.
    /// </summary>
    public partial class ImoCommander_Suche : Form
    {
        public ImoCommander_Suche()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The matches for the fields as filled in, with a column "Anzeige" for the list; null
        /// when nothing was filled in.
        /// </summary>
        protected virtual DataTable Suchen() => null;

        /// <summary>Takes over the chosen match as the dialog's selection.</summary>
        protected virtual void Uebernehmen(DataRow treffer) { }

        /// <summary>Adds a labelled field to the dialog.</summary>
        protected TextBox AddFeld(string name, string text)
        {
            panelFelder.Controls.Add(new Label { Name = "label" + name, Text = text, AutoSize = true, Margin = new Padding(3, 8, 3, 3) });
            var feld = new TextBox
            {
                Name = "textBox" + name,
                BackColor = Color.FromArgb(35, 35, 35),
                ForeColor = Color.White,
                BorderStyle = BorderStyle.FixedSingle,
                Size = new Size(400, 25),
            };
            panelFelder.Controls.Add(feld);
            return feld;
        }

        /// <summary>A whole number as filled in, or null for an empty or other text.</summary>
        protected static int? Zahl(TextBox feld) => int.TryParse(feld.Text.Trim(), out int zahl) ? zahl : (int?)null;

        private void buttonSuchen_Click(object sender, EventArgs e)
        {
            DataTable treffer = Suchen();
            if (treffer == null) return;
            listBoxTreffer.DisplayMember = "Anzeige";
            listBoxTreffer.DataSource = treffer;
            labelStatus.Text = treffer.Rows.Count == 0 ? "Keine Treffer" : treffer.Rows.Count + " Treffer";
            buttonOK.Enabled = treffer.Rows.Count > 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (listBoxTreffer.SelectedItem is DataRowView treffer)
            {
                Uebernehmen(treffer.Row);
                DialogResult = DialogResult.OK;
            }
        }
    }
}
