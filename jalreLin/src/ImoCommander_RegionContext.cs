using System;
using System.Windows.Forms;
using lorveTo.Analysis;

namespace jalreLin
{
    /// <summary>
    /// Name and description of a new or an existing region. OK returns the region with the same
    /// GUID and corners; delete (or discard, for a new region) sets DeleteThat and closes with OK.
    /// </summary>
    public partial class ImoCommander_RegionContext : Form
    {
        public ImoCommander_RegionContext(RegionAuswahl regionAuswahl, ModusRegion modusRegion)
        {
            InitializeComponent();
            RegionAuswahl = regionAuswahl;
            if (modusRegion == ModusRegion.RegionAnpassen)
            {
                Text = "Region bearbeiten";
                textBoxName.Text = regionAuswahl.RegionName;
                textBoxBeschreibung.Text = regionAuswahl.RegionDesc;
            }
            else
            {
                Text = "Neue Region";
                buttonLoeschen.Text = "Verwerfen";
            }
        }

        public RegionAuswahl RegionAuswahl { get; private set; }

        public bool DeleteThat { get; private set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            RegionAuswahl auswahl = RegionAuswahl;
            auswahl.RegionName = textBoxName.Text.Trim();
            auswahl.RegionDesc = textBoxBeschreibung.Text.Trim();
            RegionAuswahl = auswahl;
            DialogResult = DialogResult.OK;
        }

        private void buttonLoeschen_Click(object sender, EventArgs e)
        {
            DeleteThat = true;
            DialogResult = DialogResult.OK;
        }
    }
}
