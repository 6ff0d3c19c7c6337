/*
 * Shows one house from the map. The constructor enables analysis only when the caller says the
 * house has listings, has the house controller fill the shared map store for the given ID, then
 * reads the house from that store. Each figure becomes one labelled value in the flow panel
 * through ImoCommander_Analyse's helper. The analyse button sets a flag the caller reads after the
 * dialog returns OK.
 */
using System;
using System.Windows.Forms;
using lorveTo.Analysis;
using lorveTo.Analysis.APPINTERNALDATABASE;
using lorveTo.Analysis.MODEL;

namespace jalreLin
{
    /// <summary>
    /// Overview of one house from the map: its address, listings and price quartiles. A house with
    /// listings can be sent on for analysis, which closes the overview with OK.
    /// </summary>
    public partial class ImoCommander_MapHausUebersicht : Form
    {
        public ImoCommander_MapHausUebersicht(int hausId, bool hasInserates)
        {
            InitializeComponent();
            buttonAnalysieren.Enabled = hasInserates;
            // Must run before Anzeigen, which reads Analyze_HausMapDB.HausElementMap rather than a
            // returned value.
            Analyze_HausController.SetupHausUeberSichtMap(hausId);
            Anzeigen(Analyze_HausMapDB.HausElementMap);
        }

        public bool HausSollAnalysiertWerden { get; private set; }

        private void Anzeigen(Analyze_HausElement haus)
        {
            labelTitel.Text = haus.hausAdresseFull;
            Zahl("Inserate", "Anzahl Inserate", haus.hausNrInserate.ToString("N0"));
            // With zero listings "-" is shown, so an unset date never appears.
            Zahl("LetztesInserat", "Letztes Inserat", haus.hausNrInserate > 0 ? haus.hausLastInserat.ToString("dd.MM.yyyy") : "-");
            Zahl("Mieten", "Mietinserate", haus.hausHasMieten.ToString("N0"));
            // N0 rounds to whole numbers with culture group separators, e.g. 2150.6 gives 2,151
            // under en-US.
            Zahl("Mieten255075", "Miete pro Monat 25% / 50% / 75% (CHF)", string.Format("{0:N0} / {1:N0} / {2:N0}", haus.hausMieten25, haus.hausMieten50, haus.hausMieten75));
            Zahl("Kaufen", "Kaufinserate", haus.hausHasKaufen.ToString("N0"));
            Zahl("Kaufen255075", "Kaufpreis 25% / 50% / 75% (CHF)", string.Format("{0:N0} / {1:N0} / {2:N0}", haus.hausKaufen25, haus.hausKaufen50, haus.hausKaufen75));
            Zahl("Egid", "Gebäude (EGID)", haus.hausGrEgid.ToString());
            // Five decimals: 47.376887 prints as 47.37689.
            Zahl("Koordinaten", "Koordinaten (WGS84)", string.Format("{0:0.00000} N / {1:0.00000} E", haus.hausGrWGS84LatitudeYNorth, haus.hausGrWGS84LongitudeXEast));
        }

        private void Zahl(string name, string beschriftung, string wert)
        {
            ImoCommander_Analyse.Zahl(flowLayoutPanelZahlen, name, beschriftung, wert);
        }

        private void buttonAnalysieren_Click(object sender, EventArgs e)
        {
            HausSollAnalysiertWerden = true;
            DialogResult = DialogResult.OK;
        }
    }
}
