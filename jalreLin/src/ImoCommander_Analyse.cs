/*
 * Builds the analysis window in code. Each tab is a TabPage with a figures panel docked left of a
 * chart or tree, filled from static controller methods that either return formatted text or draw
 * into a Chart. The selection constructor hides the tree pane and adds its tabs in a fixed order,
 * with the region tab second when it is present. The house constructor fills the tree from the
 * controllers and adds the house tab. All chart buttons of a tab share that tab's one Chart.
 * Selecting a listing node replaces the single listing tab.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using lorveTo.Analysis;

namespace jalreLin
{
    /// <summary>
    /// Figures and charts of one analysed selection. A municipality, locality or region gets an
    /// overview, rent, purchase and building-land tab (a region also its own overview); a house
    /// gets its tree of listings, its figures and charts, and the listing chosen in the tree in
    /// long form. Each tab lists its figures and a button per chart beside the chart.
    /// </summary>
    public partial class ImoCommander_Analyse : Form
    {
        /// <summary>The analysis of the selection whose listings are loaded into db.</summary>
        public ImoCommander_Analyse(AnalyseDataBase db, string titel)
        {
            // This must run first, because every tab is added to tabControl1, which it creates.
            InitializeComponent();
            Text = "Analyse " + titel;
            // Panel1 holds treeViewHaus, which a selection analysis does not use, so the tab
            // control takes the whole window.
            splitContainer1.Panel1Collapsed = true;
            // The order of these calls is the order of the tabs.
            TabUebersicht(db);
            if (db == AnalyseDataBase.region) TabRegion();
            TabMiete(db);
            TabEigentum(db);
            TabBauland(db);
        }

        /// <summary>The analysis of the house loaded by Analyze_HausController.SetupHaus.</summary>
        public ImoCommander_Analyse()
        {
            InitializeComponent();
            // The title and all house figures come from controller state, so the house must
            // already be loaded before this constructor runs.
            Text = "Analyse " + Analyze_UebersichtHausController.ZTextTitle();
            // The Tag of each node set here is what treeViewHaus_AfterSelect checks.
            Analyze_HausController.SetupTreeViewForHausView(treeViewHaus);
            treeViewHaus.ExpandAll();
            // Gen1 runs before TabHaus, whose figures and charts come from the same controller.
            Analyze_UebersichtHausController.Gen1();
            TabHaus();
        }

        /// <summary>Adds a caption and its value, both named after the figure.</summary>
        internal static void Zahl(FlowLayoutPanel zahlen, string name, string beschriftung, string wert)
        {
            // The name "MieteMax", for example, gives the labels labelMieteMaxText and
            // labelMieteMax.
            zahlen.Controls.Add(GUI_GetControllerElements.CreateStatsCaptionLabel("label" + name + "Text", beschriftung));
            zahlen.Controls.Add(GUI_GetControllerElements.CreateStatsValueLabel("label" + name, wert));
        }

        /// <summary>Adds a tab with a panel for the figures beside the given view.</summary>
        private FlowLayoutPanel Tab(string titel, Control ansicht)
        {
            // The name "tabPage" plus the title lets the listing tab be found later by the key
            // "tabPageInserat".
            var seite = new TabPage(titel) { Name = "tabPage" + titel, BackColor = Color.FromArgb(18, 18, 18), ForeColor = Color.White };
            // The panel has a fixed width of 540, stacks its controls top-down without wrapping,
            // and scrolls when they overflow.
            var zahlen = new FlowLayoutPanel { Name = "flowLayoutPanel" + titel, Dock = DockStyle.Left, Width = 540, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            // The Fill view is added before the Left panel. Docking is laid out starting from the
            // last-added control, so the panel first takes its 540 pixels and the view fills the
            // rest; in the reverse order the view would lie under the panel.
            ansicht.Dock = DockStyle.Fill;
            seite.Controls.Add(ansicht);
            seite.Controls.Add(zahlen);
            tabControl1.TabPages.Add(seite);
            return zahlen;
        }

        private FlowLayoutPanel Tab(string titel, out Chart chart)
        {
            // Each tab gets one Chart, which all of its chart buttons draw into.
            chart = new Chart { Name = "chart" + titel, BackColor = Color.FromArgb(18, 18, 18) };
            return Tab(titel, chart);
        }

        /// <summary>Adds a button that draws a chart; the first chart of a tab is drawn at once.</summary>
        private static void Grafik(FlowLayoutPanel zahlen, Chart chart, string text, Func<Chart, Chart> zeichnen)
        {
            // A panel holding no Button yet means this is the tab's first chart, so it is drawn
            // right away; later calls only add a button.
            if (!zahlen.Controls.OfType<Button>().Any()) zeichnen(chart);
            Button button = GUI_GetControllerElements.CreateChartButton("button" + text, text);
            // The lambda captures this tab's Chart and drawing method, so every click redraws into
            // that same Chart.
            button.Click += (sender, e) => zeichnen(chart);
            zahlen.Controls.Add(button);
        }

        private void TabUebersicht(AnalyseDataBase db)
        {
            // "Objektarten" is the first Grafik call here, so its pie is the chart shown on
            // opening.
            FlowLayoutPanel zahlen = Tab("Übersicht", out Chart chart);
            Zahl(zahlen, "AnzahlInserate", "Anzahl Inserate", Analyze_UebersichtController.ZTextAnzahlInserate(db));
            Zahl(zahlen, "AnzahlKaufen", "Kaufinserate", Analyze_UebersichtController.ZTextAnzahlKaufen(db));
            Zahl(zahlen, "AnzahlMieten", "Mietinserate", Analyze_UebersichtController.ZTextAnzahlMieten(db));
            // Population, tax and vacancy are kept per municipality, so a region has none.
            if (db != AnalyseDataBase.region)
            {
                // A null result means no data for the selection, and the figure is then left out
                // rather than shown empty.
                Analyze_GemInsAnaElement analytics = Analyze_UebersichtController.ZTextAngabenAnalytics(db);
                if (analytics != null)
                    Zahl(zahlen, "Einwohner", "Einwohner " + Analyze_UebersichtController.ZTextAnalyticsJahr(db), string.Format("{0:N0} ({1:0.0} % Ausländer)", analytics.Einwohnerzahl, analytics.AuslaenderProzent));
                Analyze_GemInsSteuerElement steuer = Analyze_UebersichtController.ZTextAngabenSteuer(db);
                if (steuer != null)
                    Zahl(zahlen, "Steuerfuss", "Steuerfuss Einkommen " + steuer.Jahr + " (Kanton / Gemeinde)", string.Format("{0:0} % / {1:0} %", steuer.Einkommen_Kanton, steuer.Einkommen_Gemeinde));
                Zahl(zahlen, "AnzahlWohnungen", "Wohnungsbestand", Analyze_UebersichtController.ZTextAnzahlWohnungen(db));
            }
            Grafik(zahlen, chart, "Objektarten", c => Analyze_UebersichtController.Kuchen(c, db));
            Grafik(zahlen, chart, "Kaufobjekte", c => Analyze_UebersichtController.KuchenKaufen(c, db));
            Grafik(zahlen, chart, "Mietobjekte", c => Analyze_UebersichtController.KuchenMieten(c, db));
            // For a region, the three pie charts above are the only charts on this tab.
            if (db == AnalyseDataBase.region) return;
            Grafik(zahlen, chart, "Leerstand Miete", c => Analyze_UebersichtController.LeerMieten(c, db));
            Grafik(zahlen, chart, "Leerstand Kauf", c => Analyze_UebersichtController.LeerKaufen(c, db));
            Grafik(zahlen, chart, "Wohnungsbestand", c => Analyze_UebersichtController.LeerBestand(c, db));
            Grafik(zahlen, chart, "Leerstand EFH, Neubau", c => Analyze_UebersichtController.LeerEfhNeubau(c, db));
            Grafik(zahlen, chart, "Leerwohnungsziffer", c => Analyze_UebersichtController.LeerZiffer(c, db));
        }

        private void TabRegion()
        {
            // The chart is discarded because this tab has no Grafik calls, so its Chart stays
            // empty beside the figures.
            FlowLayoutPanel zahlen = Tab("Region", out Chart _);
            Zahl(zahlen, "RegionInserate", "Anzahl Inserate", Analyze_UebersichtRegionController.ZTextAnzahlInserate());
            Zahl(zahlen, "RegionKaufen", "Kaufinserate", Analyze_UebersichtRegionController.ZTextAnzahlKaufen());
            Zahl(zahlen, "RegionMieten", "Mietinserate", Analyze_UebersichtRegionController.ZTextAnzahlMieten());
            Zahl(zahlen, "RegionErstesInserat", "Erstes Inserat", Analyze_UebersichtRegionController.ZTextErsterInserat());
            Zahl(zahlen, "RegionLetztesInserat", "Letztes Inserat", Analyze_UebersichtRegionController.ZTextLetztesInserat());
            Zahl(zahlen, "RegionMietwohnungen", "Mietwohnungen", Analyze_UebersichtRegionController.ZTextAnzahlMietwohnungen());
            Zahl(zahlen, "RegionMiethaeuser", "Miethäuser", Analyze_UebersichtRegionController.ZTextAnzahlMiethauser());
            Zahl(zahlen, "RegionEigentumswohnungen", "Eigentumswohnungen", Analyze_UebersichtRegionController.ZTextAnzahlEigentumswohnungen());
            Zahl(zahlen, "RegionEigentumshaeuser", "Eigentumshäuser", Analyze_UebersichtRegionController.ZTextEigentumsHauser());
            Zahl(zahlen, "RegionBauland", "Bauland", Analyze_UebersichtRegionController.ZTextAnzahlBaulaender());
        }

        private void TabMiete(AnalyseDataBase db)
        {
            FlowLayoutPanel zahlen = Tab("Miethäuser", out Chart chart);
            Zahl(zahlen, "MieteAnzahl", "Anzahl Miethäuser", Analyze_MietHausController.ZTextAnzahlMietHaeuser(db));
            Zahl(zahlen, "MieteMax", "Höchste Miete (CHF)", Analyze_MietHausController.ZTextMax(db));
            Zahl(zahlen, "MieteMin", "Tiefste Miete (CHF)", Analyze_MietHausController.ZTextMin(db));
            Zahl(zahlen, "MieteMedian", "Median (CHF)", Analyze_MietHausController.ZTextMedian(db));
            Zahl(zahlen, "MieteDurchschnitt", "Durchschnitt (CHF)", Analyze_MietHausController.ZTextDurchschnitt(db));
            Zahl(zahlen, "MieteMedianM2", "Median pro m2 (CHF)", Analyze_MietHausController.ZTextMedianM2(db));
            // Both percentiles go into one value, the 25 % one first, joined by " / ".
            Zahl(zahlen, "MietePerzentil", "25% / 75% Perzentil (CHF)", Analyze_MietHausController.ZTextPercentil(db, 0.25f) + " / " + Analyze_MietHausController.ZTextPercentil(db, 0.75f));
            Grafik(zahlen, chart, "Miete nach Fläche", c => Analyze_MietHausController.Scatter_STD(c, db));
            Grafik(zahlen, chart, "Miete pro m2", c => Analyze_MietHausController.Scatter_STD_M2(c, db));
            Grafik(zahlen, chart, "Objektarten pro m2", c => Analyze_MietHausController.Scatter_NachObjektArtesM2(c, db));
            Grafik(zahlen, chart, "Objektarten Preis", c => Analyze_MietHausController.Scatter_NachObjektArtesPreis(c, db));
            Grafik(zahlen, chart, "Häuser", c => Analyze_MietHausController.Scatter_STD_HAUS(c, db));
            Grafik(zahlen, chart, "Zimmer", c => Analyze_MietHausController.Zimmer_STD(c, db));
            Grafik(zahlen, chart, "Zimmer nur Haus", c => Analyze_MietHausController.Zimmer_NurHaus(c, db));
            Grafik(zahlen, chart, "Zimmer alle", c => Analyze_MietHausController.Zimmer(c, db));
            Grafik(zahlen, chart, "Entwicklung Miete", c => Analyze_MietHausController.Entwicklung_STD_Mietpreis(c, db));
            Grafik(zahlen, chart, "Entwicklung pro m2", c => Analyze_MietHausController.Entwicklung_STD_M2(c, db));
        }

        private void TabEigentum(AnalyseDataBase db)
        {
            FlowLayoutPanel zahlen = Tab("Eigentum", out Chart chart);
            Zahl(zahlen, "EigentumAnzahl", "Anzahl Eigentumsobjekte", Analyze_EigentumsHausController.ZTextAnzahlEigentumsWohnungen(db));
            Zahl(zahlen, "EigentumMax", "Höchster Preis (CHF)", Analyze_EigentumsHausController.ZTextMax(db));
            Zahl(zahlen, "EigentumMin", "Tiefster Preis (CHF)", Analyze_EigentumsHausController.ZTextMin(db));
            Zahl(zahlen, "EigentumMedian", "Median (CHF)", Analyze_EigentumsHausController.ZTextMedian(db));
            Zahl(zahlen, "EigentumDurchschnitt", "Durchschnitt (CHF)", Analyze_EigentumsHausController.ZTextDurchschnitt(db));
            Zahl(zahlen, "EigentumMedianM2", "Median pro m2 (CHF)", Analyze_EigentumsHausController.ZTextMedianM2(db));
            Zahl(zahlen, "EigentumPerzentil", "25% / 75% Perzentil (CHF)", Analyze_EigentumsHausController.ZTextPercentil(db, 0.25f) + " / " + Analyze_EigentumsHausController.ZTextPercentil(db, 0.75f));
            Grafik(zahlen, chart, "Preis nach Fläche", c => Analyze_EigentumsHausController.Scatter_STD(c, db));
            Grafik(zahlen, chart, "Preis pro m2", c => Analyze_EigentumsHausController.Scatter_STD_M2(c, db));
            Grafik(zahlen, chart, "Objektarten pro m2", c => Analyze_EigentumsHausController.Scatter_NachObjektArtesM2(c, db));
            Grafik(zahlen, chart, "Objektarten Preis", c => Analyze_EigentumsHausController.Scatter_NachObjektArtesPreis(c, db));
            Grafik(zahlen, chart, "Häuser", c => Analyze_EigentumsHausController.Scatter_STD_HAUS(c, db));
            Grafik(zahlen, chart, "Zimmer", c => Analyze_EigentumsHausController.Zimmer_STD(c, db));
            Grafik(zahlen, chart, "Zimmer nur MFH", c => Analyze_EigentumsHausController.Zimmer_NurMFH(c, db));
            Grafik(zahlen, chart, "Zimmer alle", c => Analyze_EigentumsHausController.Zimmer(c, db));
            Grafik(zahlen, chart, "Entwicklung Preis", c => Analyze_EigentumsHausController.Entwicklung_STD_Kaufpreis(c, db));
            Grafik(zahlen, chart, "Entwicklung pro m2", c => Analyze_EigentumsHausController.Entwicklung_STD_M2(c, db));
        }

        private void TabBauland(AnalyseDataBase db)
        {
            FlowLayoutPanel zahlen = Tab("Bauland", out Chart chart);
            Zahl(zahlen, "BaulandAnzahl", "Anzahl Bauland", Analyze_BaulandController.ZTextAnzahlInserate(db));
            Zahl(zahlen, "BaulandMax", "Höchster Preis (CHF)", Analyze_BaulandController.ZTextMax(db));
            Zahl(zahlen, "BaulandMin", "Tiefster Preis (CHF)", Analyze_BaulandController.ZTextMin(db));
            Zahl(zahlen, "BaulandDurchschnitt", "Durchschnitt pro m2 (CHF)", Analyze_BaulandController.ZTextDurchschnitts(db));
            // The lowest and highest price per m2 are joined into one value, lowest first.
            Zahl(zahlen, "BaulandM2", "Tiefster / höchster Preis pro m2 (CHF)", Analyze_BaulandController.ZTextMinM2(db) + " / " + Analyze_BaulandController.ZTextMaxM2(db));
            Zahl(zahlen, "BaulandGroesse", "Kleinste / grösste Fläche (m2)", Analyze_BaulandController.ZTextMinGroesse(db) + " / " + Analyze_BaulandController.ZTextMaxGroesse(db));
            Zahl(zahlen, "BaulandPerzentil", "25% / 75% Perzentil (CHF)", Analyze_BaulandController.ZTextPercentil(db, 0.25f) + " / " + Analyze_BaulandController.ZTextPercentil(db, 0.75f));
            // These percentiles are per m2, unlike the price percentiles on the line above.
            Zahl(zahlen, "BaulandPerzentilM2", "25% / 75% Perzentil pro m2 (CHF)", Analyze_BaulandController.ZTextPercentilM2(db, 0.25f) + " / " + Analyze_BaulandController.ZTextPercentilM2(db, 0.75f));
            Grafik(zahlen, chart, "Preis nach Fläche", c => Analyze_BaulandController.Scatter_STD(c, db));
            Grafik(zahlen, chart, "Preis pro m2", c => Analyze_BaulandController.Scatter_STD_M2(c, db));
            Grafik(zahlen, chart, "Entwicklung Preis", c => Analyze_BaulandController.Entwicklung_STD(c, db));
            Grafik(zahlen, chart, "Entwicklung pro m2", c => Analyze_BaulandController.Entwicklung_STD_M2(c, db));
        }

        private void TabHaus()
        {
            FlowLayoutPanel zahlen = Tab("Haus", out Chart chart);
            Zahl(zahlen, "HausInserate", "Anzahl Inserate", Analyze_UebersichtHausController.ZTextAnzahlInserate());
            Zahl(zahlen, "HausKaufen", "Kaufinserate (Objekte)", Analyze_UebersichtHausController.ZTextAnzahlKaufen() + " (" + Analyze_UebersichtHausController.ZTextAnzahlKaufenMulti() + ")");
            Zahl(zahlen, "HausMieten", "Mietinserate (Objekte)", Analyze_UebersichtHausController.ZTextAnzahlMieten() + " (" + Analyze_UebersichtHausController.ZTextAnzahlMietenMulti() + ")");
            Zahl(zahlen, "HausMieteMonat", "Miete pro Monat tiefste / höchste (CHF)", Analyze_UebersichtHausController.ZTextMinMieteMonat() + " / " + Analyze_UebersichtHausController.ZTextMaxMieteMonat());
            Zahl(zahlen, "HausMieteJahr", "Miete pro m2 und Jahr tiefste / Median / höchste (CHF)", Analyze_UebersichtHausController.ZTextMinMieteJahr() + " / " + Analyze_UebersichtHausController.ZTextMedianMieteJahr() + " / " + Analyze_UebersichtHausController.ZTextMaxMieteJahr());
            Zahl(zahlen, "HausKaufpreis", "Kaufpreis tiefster / höchster (CHF)", Analyze_UebersichtHausController.ZTextMinKaufen() + " / " + Analyze_UebersichtHausController.ZTextMaxKaufen());
            Zahl(zahlen, "HausKaufpreisM2", "Kaufpreis pro m2 tiefster / Median / höchster (CHF)", Analyze_UebersichtHausController.ZTextMinKaufenM2() + " / " + Analyze_UebersichtHausController.ZTextMedianKaufenM2() + " / " + Analyze_UebersichtHausController.ZTextMaxKaufenM2());
            Zahl(zahlen, "HausZeitraum", "Erstes / letztes Inserat", Analyze_UebersichtHausController.ZTextErsterInserat() + " / " + Analyze_UebersichtHausController.ZTextLetztesInserat());
            // The house methods already take and return a Chart and need no db, so they are passed
            // as method groups.
            Grafik(zahlen, chart, "Mietobjekte", Analyze_UebersichtHausController.KuchenMieten);
            Grafik(zahlen, chart, "Mieten nach Fläche", Analyze_UebersichtHausController.ScatterSTDMieten);
            Grafik(zahlen, chart, "Kaufobjekte", Analyze_UebersichtHausController.KuchenKaufen);
            Grafik(zahlen, chart, "Kaufen nach Fläche", Analyze_UebersichtHausController.ScatterSTDKaufen);
            Grafik(zahlen, chart, "Entwicklung Kaufpreise", Analyze_UebersichtHausController.EntwicklungKaufen);
            Grafik(zahlen, chart, "Entwicklung Mietpreise", Analyze_UebersichtHausController.EntwicklungMieten);
        }

        /// <summary>Shows a listing chosen in the house tree in long form, in a tab of its own.</summary>
        private void treeViewHaus_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes other than listing nodes, such as grouping nodes or nodes with another Tag,
            // leave the tabs unchanged.
            if (!(e.Node.Tag is AnzeigeHausObjektarten knoten) || knoten.NodeArt != AnzeigeHausNodeArt.inserat) return;
            // This loads the chosen listing into Analyze_HausDB.Inserat, which is read on the next
            // line.
            Analyze_HausController.SetupInseratLong(new InseratLongAuswahl { InseratNummer = knoten.InseratNummer });
            Analyze_InseratElement inserat = Analyze_HausDB.Inserat;
            // Only one listing tab exists at a time. RemoveByKey does nothing when there is none
            // yet, as on the first selection.
            tabControl1.TabPages.RemoveByKey("tabPageInserat");
            var baum = new TreeView { BackColor = Color.FromArgb(18, 18, 18), ForeColor = Color.White };
            Analyze_HausController.SetupTreeViewForInserateView(baum);
            baum.ExpandAll();
            FlowLayoutPanel zahlen = Tab("Inserat", baum);
            // The value shows the number, then the source and date in brackets, with the date
            // written as day.month.year.
            Zahl(zahlen, "InseratNummer", "Inserat", inserat.InseratNummer + " (" + inserat.Quelle + ", " + inserat.DateTime.ToString("dd.MM.yyyy") + ")");
            Zahl(zahlen, "InseratKurz", "Objekt", inserat.ShortDesc);
            // The caption is the enum's text, and the price is rounded with group separators.
            Zahl(zahlen, "InseratPreis", inserat.ObjektArtPreises.ToString(), inserat.Preis.ToString("N0") + " CHF");
            Zahl(zahlen, "InseratBeschreibung", "Beschreibung", inserat.LongBeschreibung);
            // Each attribute adds one caption and value pair, named after its Desc.
            foreach (ObjektAttribut attribut in inserat.Attribute)
                Zahl(zahlen, "Attribut" + attribut.Desc, attribut.Desc, attribut.Value);
            // Tab appends the page without selecting it, so the new listing tab is brought to the
            // front here.
            tabControl1.SelectedTab = tabControl1.TabPages["tabPageInserat"];
        }
    }
}
