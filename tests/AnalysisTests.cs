/*
 * Exercises the analysis controllers against the live listing service and database. Each test
 * picks a municipality, locality, region, house or listing through a controller's setup call, then
 * checks the figures, charts and tree views the controllers build against values read straight
 * from the database through Db. The selections are kept in static fields of the matching DB
 * classes, so each setup call has to come before the figure and chart calls that read it. Figures
 * come back as formatted text and are parsed with N. Chart points pass through Listings, which
 * drops the comparison-object series and each series' closing point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using imoAPI;
using lorveTo.Analysis;
using lorveTo.Analysis.CONTROLLER;
using lorveTo.Analysis.MODEL;
using Xunit;
using static imoCommander.Tests.Figures;

namespace imoCommander.Tests
{
    public class SelectionAnalysisTests
    {
        /// <summary>
        /// xUnit builds a fresh instance for every test, so each test starts logged in. Setup
        /// empties the in-memory comparison objects, which the comparison test also relies on after
        /// writing its file.
        /// </summary>
        public SelectionAnalysisTests()
        {
            Service.Login();
            Analyze_VergleichsobjekteController.Setup();
        }

        [Fact]
        public void MunicipalityByDBaseIdShowsItsFiguresAndCharts()
        {
            // The selection is made by dBase id rather than by numeric id; the first two asserts
            // show which municipality id and name it must resolve to.
            Analyze_GemeindeController.SetupGemeinde(new GemeindeAuswahl { IdArt = AuswahlNachIdOderDbase.dbaseId, GemeindeDBaseId = "G0230" });
            var db = AnalyseDataBase.gemeinde;
            // Db.Inserate joins objekt, haus and ortschaft and ends in WHERE, so appending a
            // condition gives a complete FROM clause. The municipality is matched through the
            // locality table, so listings of all its localities count.
            string alle = Db.Inserate + "t.gemeinde_idgemeinde = 2";
            // The controller assertions below hold only if each controller selects exactly these
            // object types and price kinds. Rent houses take both monthly and yearly prices.
            string miethaus = alle + " AND objektart IN ('Haus', 'Reihenhaus') AND objektArtPreis IN ('Mietpreis pro Monat', 'Mietpreis pro Jahr')";
            string eigentum = alle + " AND objektart IN ('Haus', 'Mehrfamilienhaus') AND objektArtPreis = 'Kaufpreis'";
            string bauland = alle + " AND objektart = 'Bauland'";

            Assert.Equal(2, Analyze_GemeindeDB.GemeindeAuswahlDB.IdGemeindeAusgewaehlt);
            Assert.Equal("Winterthur", Analyze_GemeindeDB.GemeindeAuswahlDB.GemeindeNameAusgewaehlt);
            // The controllers return counts as formatted text; N parses it in the current culture,
            // so thousands separators don't break the comparison.
            Assert.Equal(Db.Value("SELECT COUNT(*)" + alle), N(Analyze_UebersichtController.ZTextAnzahlInserate(db)));
            Assert.Equal(Db.Value("SELECT COUNT(*)" + alle + " AND objektArtPreis = 'Kaufpreis'"), N(Analyze_UebersichtController.ZTextAnzahlKaufen(db)));
            Assert.Equal("2022", Analyze_UebersichtController.ZTextAnalyticsJahr(db));
            // The apartment stock is read for the same year the overview reports as its analytics
            // year, 2022.
            Assert.Equal(Db.Value("SELECT leerflWohnungsBestand FROM leerflaeche WHERE gemeinde_idgemeinde = 2 AND leerflJahr = 2022"), N(Analyze_UebersichtController.ZTextAnzahlWohnungen(db)));
            Assert.Equal(Db.Value("SELECT COUNT(*)" + miethaus), N(Analyze_MietHausController.ZTextAnzahlMietHaeuser(db)));
            Assert.Equal(Db.Value("SELECT MAX(objektPreis)" + miethaus), N(Analyze_MietHausController.ZTextMax(db)));
            Assert.Equal(Db.Value("SELECT COUNT(*)" + eigentum), N(Analyze_EigentumsHausController.ZTextAnzahlEigentumsWohnungen(db)));
            Assert.Equal(Db.Value("SELECT MIN(objektPreis)" + eigentum), N(Analyze_EigentumsHausController.ZTextMin(db)));
            Assert.Equal(Db.Value("SELECT COUNT(*)" + bauland), N(Analyze_BaulandController.ZTextAnzahlInserate(db)));
            Assert.Equal(Db.Value("SELECT MAX(objektFlaeche)" + bauland), N(Analyze_BaulandController.ZTextMaxGroesse(db)));

            Chart pie = Analyze_UebersichtController.Kuchen(new Chart(), db);
            // The pie has a single series, and its slice values must add up to the municipality's
            // whole listing count.
            Assert.Equal(Db.Value("SELECT COUNT(*)" + alle), pie.Series.Single().Points.Sum(p => p.YValues[0]));
            // Both sides are sorted because the order of the chart points is not under test; the
            // rent scatter carries prices as Y values, which are cast to long.
            Assert.Equal(Db.Values("SELECT objektPreis" + miethaus + " ORDER BY 1"), Listings(Analyze_MietHausController.Scatter_STD(new Chart(), db)).Select(p => (long)p.YValues[0]).OrderBy(v => v));
            Assert.Equal(Db.Values("SELECT objektPreis" + eigentum + " ORDER BY 1"), Listings(Analyze_EigentumsHausController.Entwicklung_STD_Kaufpreis(new Chart(), db)).Select(p => (long)p.YValues[0]).OrderBy(v => v));
            // The building-land scatter puts the plot area on the X axis, so here the X values are
            // compared with objektFlaeche.
            Assert.Equal(Db.Values("SELECT objektFlaeche" + bauland + " ORDER BY 1"), Listings(Analyze_BaulandController.Scatter_STD(new Chart(), db)).Select(p => (long)p.XValue).OrderBy(v => v));
        }

        [Fact]
        public void LocalityByDBaseIdTakesItsMunicipalitysFigures()
        {
            Analyze_OrtschaftController.SetupOrtschaft(new OrtschaftAuswahl { IdArt = AuswahlNachIdOderDbase.dbaseId, OrtschaftDBaseId = "O8004" });
            var db = AnalyseDataBase.ortschaft;

            // The dBase id must resolve to locality 2 in municipality 1 with postcode 8004.
            Assert.Equal(2, Analyze_OrtschaftDB.OrtschaftAuswahlDB.IdOrtschaft);
            Assert.Equal(1, Analyze_OrtschaftDB.OrtschaftAuswahlDB.IdGemeinde);
            Assert.Equal(8004, Analyze_OrtschaftDB.OrtschaftAuswahlDB.PLZOrtschaft);
            // Every listing loaded for the locality must belong to it, so the listings are
            // filtered by locality, not by municipality.
            Assert.True(Analyze_OrtschaftDB.OrtschaftInserats.All(i => i.IdOrtschaft == 2));
            // Rentals are counted as every listing whose price kind is not Kaufpreis, so any other
            // price kind counts as rent.
            Assert.Equal(Db.Value("SELECT COUNT(*)" + Db.Inserate + "t.idortschaft = 2 AND objektArtPreis <> 'Kaufpreis'"), N(Analyze_UebersichtController.ZTextAnzahlMieten(db)));
            // A locality is selected, yet the tax entry must carry BfsId 261, a municipality
            // value.
            Assert.Equal(261, Analyze_UebersichtController.ZTextAngabenSteuer(db).BfsId);
            Chart ziffer = Analyze_UebersichtController.LeerZiffer(new Chart(), db);
            // Enumerable.Range(2015, 8) gives 2015 to 2022, reversed to 2022 down to 2015, so the
            // vacancy chart must list the newest year first.
            Assert.Equal(Enumerable.Range(2015, 8).Reverse(), ziffer.Series.Single().Points.Select(p => (int)p.XValue));
            Assert.EndsWith(" %", ziffer.Series[0].Points[0].Label);
        }

        [Fact]
        public void RegionFetchesItsListingsOnce()
        {
            // The region list is static; replacing it leaves only the region made here for the
            // lookup by its GUI id.
            Analyze_RegionDB.Analyze_Regions = new List<Analyze_RegionElement>();
            var region = new Analyze_RegionElement();
            // The corners go in with X falling and Y rising, yet the test expects the 16 listings
            // the API test finds for the box 8.47 to 8.49 by 47.365 to 47.375.
            region.CreateNew(new Analyze_PointD { Point_X = 8.49, Point_Y = 47.365 }, new Analyze_PointD { Point_X = 8.47, Point_Y = 47.375 }, "Zentrum", null);
            Analyze_RegionDB.Analyze_Regions.Add(region);
            RegionAuswahl auswahl = Analyze_RegionController.RetriveInfosOfRegion(region.Analyze_RegionGUI);

            Analyze_RegionController.SetInseratesDB(auswahl);
            List<Analyze_InseratElement> erste = Analyze_RegionDB.RegionInserats;
            Uri address = APIController.ServiceAddress;
            // Nothing is expected to answer on this loopback address, so the second fetch can only
            // pass if it does not go to the service again. The finally block restores the address
            // for later tests.
            APIController.ServiceAddress = new Uri("http://127.0.0.1:9/");
            try
            {
                Analyze_RegionController.SetInseratesDB(auswahl);
            }
            finally
            {
                APIController.ServiceAddress = address;
            }

            Assert.Equal(16, erste.Count);
            // Assert.Same shows that the second call kept the list it had already fetched rather
            // than replacing it.
            Assert.Same(erste, Analyze_RegionDB.RegionInserats);
            Assert.All(erste, i => Assert.Contains(i.HausId, new[] { 1, 2 }));
            Assert.Equal("16", Analyze_UebersichtRegionController.ZTextAnzahlInserate());
            // Asking for the region again after the fetch must give a rent count equal to the
            // listings flagged IsMiete.
            Assert.Equal(erste.Count(i => i.IsMiete), Analyze_RegionController.RetriveInfosOfRegion(region.Analyze_RegionGUI).AnzahlMietInserate);
        }

        [Fact]
        public void HouseTreeGroupsAndListingInLongForm()
        {
            Analyze_HausController.SetupHaus(new HausAuswahl { IdHaus = 1 });
            var tree = new TreeView();
            // The tree has a root keyed HOME with KAUFEN and MIETE nodes. Under those sit object
            // type nodes keyed by type and labelled with their listing count in brackets.
            Analyze_HausController.SetupTreeViewForHausView(tree);

            TreeNode home = tree.Nodes["HOME"];
            Assert.Equal("Bahnhofstrasse 3, 8001 Zürich in Zürich", home.Text);
            // The labels are sorted so the assert does not depend on the order the nodes were
            // added in.
            Assert.Equal(new[] { "Bauland (2)", "Wohnung (2)" }, home.Nodes["KAUFEN"].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
            Assert.Equal(new[] { "Einzelgarage (2)", "Reihenhaus (2)" }, home.Nodes["MIETE"].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
            // The Wohnung node under KAUFEN holds one child per listing, two here, matching the
            // "(2)" in its label.
            Assert.Equal(2, home.Nodes["KAUFEN"].Nodes["Wohnung"].Nodes.Count);
            // The first and last listing dates are the earliest and latest DateTime of the house's
            // listings, written as dd.MM.yyyy.
            Assert.Equal(Analyze_HausDB.HausInserats.Min(i => i.DateTime).ToString("dd.MM.yyyy"), Analyze_UebersichtHausController.ZTextErsterInserat());
            Assert.Equal(Analyze_HausDB.HausInserats.Max(i => i.DateTime).ToString("dd.MM.yyyy"), Analyze_UebersichtHausController.ZTextLetztesInserat());

            Analyze_UebersichtHausController.Gen0();
            // After Gen0 there are 8 multi-elements, as many as the API test finds listings for
            // house 1.
            Assert.Equal(8, Analyze_HausDB.MultiElements.Count);
            Analyze_UebersichtHausController.Gen1();
            // After Gen1 a single multi-element remains, on floor EG, holding two elements.
            Analyze_MultiElement wohnung = Analyze_HausDB.MultiElements.Single();
            Assert.Equal("EG", wohnung.Geschoss);
            Assert.Equal(2, wohnung.Elements.Count);
            // Every purchase point of the house scatter must share one X value.
            Assert.Single(Listings(Analyze_UebersichtHausController.ScatterSTDKaufen(new Chart())).Select(p => p.XValue).Distinct());

            Analyze_HausController.SetupInseratLong(new InseratLongAuswahl { InseratNummer = 100010 });
            var inseratTree = new TreeView();
            Analyze_HausController.SetupTreeViewForInserateView(inseratTree);
            // Listing 100010 must load in long form and carry a construction year; its tree holds
            // exactly one node under HOME and Wohnung.
            Assert.Equal(InseratElementLaenge.Long, Analyze_HausDB.Inserat.LaengeInserat);
            Assert.True(Analyze_HausDB.Inserat.HasBaujahr);
            Assert.Single(inseratTree.Nodes["HOME"].Nodes["Wohnung"].Nodes.Cast<TreeNode>());
        }

        [Fact]
        public void ComparisonObjectsAreKeptEditedSavedAndDrawn()
        {
            // A GUID in the temporary file name keeps runs apart; the file is deleted once it has
            // been read back.
            Analyze_VergleichsobjekteDB.Path = Path.Combine(Path.GetTempPath(), "vergleich-" + Guid.NewGuid() + ".xml");
            Analyze_VergleichsobjekteController.AddRowToWorkTable(1, "Haus", "Kaufpreis", "Wohnfläche", 150, 1500000, "EFH");
            Analyze_VergleichsobjekteController.AddRowToWorkTable(2, "Bauland", "Kaufpreis", "Grundstückfläche", 600, 700000, "Parzelle");
            Analyze_VergleichsobjekteController.ConvertDataTableToAnalyze_InseratElements();
            Analyze_VergleichsobjekteController.UpdateEntry(2, "Bauland", "Kaufpreis", "Grundstückfläche", 800, 900000, "grösser");
            Analyze_VergleichsobjekteController.DeleteEntry(1);
            Analyze_VergleichsobjekteController.WriteWorkTableToFile();
            // Setup empties the in-memory list after the write, so whatever appears after
            // ReadWorkTableFromFile must have come from the file.
            Analyze_VergleichsobjekteController.Setup();
            Assert.Empty(Analyze_VergleichsobjekteDB.VergleichsObjekte);

            Analyze_VergleichsobjekteController.ReadWorkTableFromFile();
            File.Delete(Analyze_VergleichsobjekteDB.Path);

            Analyze_InseratElement bauland = Analyze_VergleichsobjekteDB.VergleichsObjekte.Single();
            // Only the updated row 2 is left, and its price per square metre is derived from the
            // updated figures: 900000 / 800 = 1125.
            Assert.Equal(new[] { 2, 800, 900000, 1125 }, new[] { bauland.InseratNummer, bauland.Flaeche, bauland.Preis, bauland.PreisProM2 });
            Assert.Equal("Bauland", Analyze_VergleichsobjekteDB.AnzeigeObjektarten.Single().Objektart);
            // With no municipality listings, the building-land scatter holds only the comparison
            // series. Its point is (800, 900000), area on X and price on Y.
            Analyze_GemeindeDB.GemeindeInserats = new List<Analyze_InseratElement>();
            Series objekte = Analyze_BaulandController.Scatter_STD(new Chart(), AnalyseDataBase.gemeinde).Series.Single(s => s.Name == "OBJEKTE102");
            Assert.Equal(new[] { 800.0, 900000.0 }, new[] { objekte.Points.Single().XValue, objekte.Points[0].YValues[0] });
            // Deleting the last entry after the reload must empty the in-memory list too.
            Analyze_VergleichsobjekteController.DeleteEntry(2);
            Assert.Empty(Analyze_VergleichsobjekteDB.VergleichsObjekte);

            Analyze_VergleichsobjekteController.AddRowToWorkTable(3, "Haus", "Mietpreis pro Monat", "Wohnfläche", 160, 4000, "EFH");
            Analyze_VergleichsobjekteController.AddRowToWorkTable(4, "Haus", "Mietpreis pro Woche", "Wohnfläche", 160, 900, "Ferienhaus");
            // Municipality listings are still empty here. Of the two rent rows, only the monthly
            // price of 4000 must appear in the rent-house comparison series; the weekly one is not
            // drawn.
            Analyze_VergleichsobjekteController.ConvertDataTableToAnalyze_InseratElements();
            objekte = Analyze_MietHausController.Scatter_STD(new Chart(), AnalyseDataBase.gemeinde).Series.Single(s => s.Name == "OBJEKTE102");
            Assert.Equal(4000.0, objekte.Points.Single().YValues[0]);
        }

        [Fact]
        public void DatabaseCountsBuildOnePanelPerDatabase()
        {
            // Both counts must run before the asserts. They fill the raw database list, one group
            // box per raw database, and the box for the objekt table.
            Analyze_RunnersController.CountRaw();
            Analyze_RunnersController.CountCom();

            Assert.Equal(new[] { "lorveTo_Raw2020", "lorveTo_Raw2021", "lorveTo_Raw2022" }, Analyze_RunnersDB.Dbs.Select(d => d.dbname));
            // Dbs[1] is the 2021 database; its count must equal the rows of its inseratRaw table.
            Assert.Equal(Db.Value("SELECT COUNT(*) FROM lorveTo_Raw2021.inseratRaw"), Analyze_RunnersDB.Dbs[1].ActualInside);
            GroupBox raw = Analyze_RunnersDB.Groupboxes[1];
            Assert.Equal("lorveTo_Raw2021", raw.Name);
            // Each group box is named after its database, and its label shows the same count the
            // list holds.
            Assert.Equal(Analyze_RunnersDB.Dbs[1].ActualInside, N(raw.Controls["labelAnzahlRawInserate"].Text));
            Assert.Equal(Db.Value("SELECT COUNT(*) FROM objekt"), N(Analyze_RunnersDB.GroupboxCom.Controls["labelAnzahlRawInserate"].Text));
        }

        [Fact]
        public void SelectionTablesAreFoundByTheirGuid()
        {
            // Each Add call stores one selection under a new GUID, and RetriveDataTable finds its
            // table by that GUID. An unknown GUID gives null. LoadDB fills OrtschaftDB separately
            // from the added elements.
            Analyze_DBsController.Setup();
            Analyze_DBsController.AddDBGemeinde(new GemeindeAuswahl { IdGemeindeAusgewaehlt = 5 });
            Analyze_DBsController.AddDBOrtschaft(new OrtschaftAuswahl { IdOrtschaft = 8 });
            Analyze_DBsController.LoadDB(new OrtschaftAuswahl { IdOrtschaft = 3 });

            Assert.Equal(Db.Value("SELECT COUNT(*)" + Db.Inserate + "t.gemeinde_idgemeinde = 5"), Analyze_DBsController.RetriveDataTable(Analyze_DbsDB.DbsGemeindeElements.Single().GUID).Rows.Count);
            Assert.Equal(8, Analyze_DBsController.RetriveDataTable(Analyze_DbsDB.DbsOrtschaftElements.Single().GUID).Rows[0]["idortschaft"]);
            Assert.Null(Analyze_DBsController.RetriveDataTable(Guid.NewGuid().ToString()));
            Assert.Equal(3, Analyze_DbsDB.OrtschaftDB.Rows[0]["idortschaft"]);
        }
    }
}
