/*
 * Starts the application's entry point and opens its windows, answering dialogs through callbacks
 * registered before each start. The first class covers login outcomes, a cancelled login, an
 * analysis refused for lack of a licence and regions written by one main window and read by the
 * next. The second class builds analysis windows for a municipality, a locality, a region and a
 * house and compares their labels and charts with database queries.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using EGIS.Controls;
using imoAPI;
using jalreLin;
using lorveTo.Analysis;
using lorveTo.Analysis.CONTROLLER;
using Xunit;
using static imoCommander.Tests.Figures;
using static imoCommander.Tests.Ui;

namespace imoCommander.Tests
{
    public class StartTests
    {
        private static void Anmelden(Form login, string benutzer, string passwort)
        {
            Feld<TextBox>(login, "textBoxBenutzer").Text = benutzer;
            Feld<TextBox>(login, "textBoxPasswort").Text = passwort;
            Klick(login, "buttonAnmelden");
        }

        /// <summary>
        /// Finds the entry type by name in the application's assembly and invokes its static
        /// non-public Main.
        /// </summary>
        private static void Start() => Statisch(typeof(ImoCommander_Main).Assembly.GetType("jalreLin.Program"), "Main");

        private static void Statisch(Type typ, string methode)
        {
            try { typ.GetMethod(methode, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null); }
            catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
            Rethrow();
        }

        [Fact]
        public void LoginTellsItsOutcomesAndOpensTheMainWindow()
        {
            var meldungen = new string[2];
            bool karte = false;
            WennOffen<ImoCommander_Login>(login =>
            {
                Anmelden(login, "demo", "falsch");
                meldungen[0] = Feld<Label>(login, "labelMeldung").Text;
                Uri address = APIController.ServiceAddress;
                // For the second attempt the service address points to a loopback port other than
                // the service's; finally restores it even if the attempt throws, so the third
                // attempt and later tests use the real address.
                APIController.ServiceAddress = new Uri("http://127.0.0.1:9/");
                try { Anmelden(login, "demo", "demo"); }
                finally { APIController.ServiceAddress = address; }
                meldungen[1] = Feld<Label>(login, "labelMeldung").Text;
                // The third attempt, with right credentials and the restored address, succeeds and
                // the main window opens.
                Anmelden(login, "demo", "demo");
            });
            WennOffen<ImoCommander_Main>(main =>
            {
                karte = Feld<SFMap>(main, "sfMap1").Visible;
                // Closing the main window inside its callback ends the run, so Start returns and
                // the assertions can execute.
                main.Close();
            });

            Start();

            Assert.Equal("Benutzername oder Passwort ist falsch.", meldungen[0]);
            Assert.Equal("Der imoCommander-Dienst ist nicht erreichbar.", meldungen[1]);
            Assert.True(karte);
        }

        [Fact]
        public void CancelledLoginOpensNoWindow()
        {
            WennOffen<ImoCommander_Login>(login => Klick(login, "buttonAbbrechen"));

            Start();

            // After a cancelled login no form is left open.
            Assert.Empty(Application.OpenForms.Cast<Form>());
        }

        [Fact]
        public void UnlicensedLoginDoesNotAnalyse()
        {
            Service.Login();
            using (var main = new ImoCommander_Main())
            {
                var map = Feld<imoCommander_Map>(main, "imoCommander_Map1");
                SFMap sfMap = Feld<SFMap>(main, "sfMap1");
                // The pointer is placed at 7.43/46.95 at the window's initial view before the
                // analysis handler runs.
                Setzen(map, "mousepos", sfMap.GisPointToPixelCoord(7.43, 46.95));
                Aufrufen(map, "gemeindeAnalysierenToolStripMenuItem_Click", null, EventArgs.Empty);

                // No owned analysis window opens; the status label names the licence instead.
                Assert.Empty(main.OwnedForms);
                Assert.Contains("Lizenz", ((ToolStripStatusLabel)Wert(main, "toolStripStatusLabelMeldung")).Text);
            }
        }

        [Fact]
        public void RegionsFileIsReadAtTheNextStart()
        {
            Service.Login();
            // The regions file is removed first, so the first window starts without regions and
            // Single finds only the one created here.
            File.Delete(Path.Combine(Application.StartupPath, "Regionen.xml"));
            using (var main = new ImoCommander_Main())
            {
                WennOffen<ImoCommander_RegionContext>(d => { Feld<TextBox>(d, "textBoxName").Text = "Ganze Karte"; Klick(d, "buttonOK"); });
                Aufrufen(Feld<imoCommander_Map>(main, "imoCommander_Map1"), "regionbildschirmausschnittFestlegenToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            string guid = Analyze_RegionDB.Analyze_Regions.Single().Analyze_RegionGUI;
            // Clearing the static list makes the second window fill it again, which the assertions
            // check against the GUID and name written by the first.
            Analyze_RegionDB.Analyze_Regions = null;

            using (var main = new ImoCommander_Main())
            {
                // The file is removed inside the second window's block once it has been read, so
                // no regions carry over to later tests.
                File.Delete(Analyze_RegionDB.Path);
                Assert.Equal(guid, Analyze_RegionDB.Analyze_Regions.Single().Analyze_RegionGUI);
                Assert.Equal("Ganze Karte", Feld<TreeView>(main, "treeView1").Nodes["Regionen"].Nodes[guid].Text);
            }
        }
    }

    public class AnalyseWindowTests
    {
        public AnalyseWindowTests()
        {
            // Runs before every test in this class: login, then setup of the comparison objects.
            Service.Login();
            Analyze_VergleichsobjekteController.Setup();
        }

        [Fact]
        public void MunicipalityWindowShowsFiguresAndDrawsEachChart()
        {
            // The municipality is chosen by dBase id G0942; the count queries compare it with
            // gemeinde id 5.
            Analyze_GemeindeController.SetupGemeinde(new GemeindeAuswahl { IdArt = AuswahlNachIdOderDbase.dbaseId, GemeindeDBaseId = "G0942" });
            using (var fenster = new ImoCommander_Analyse(AnalyseDataBase.gemeinde, "Thun"))
            {
                fenster.Show();
                Assert.Equal(Db.Value("SELECT COUNT(*)" + Db.Inserate + "t.gemeinde_idgemeinde = 5"), N(Feld<Label>(fenster, "labelAnzahlInserate").Text));
                Assert.Equal(Analyze_BaulandController.ZTextMax(AnalyseDataBase.gemeinde), Feld<Label>(fenster, "labelBaulandMax").Text);
                Assert.StartsWith(Db.Value("SELECT analyticsEinwohnerzahl FROM analytics WHERE gemeinde_idgemeinde = 5 AND analyticsJahr = 2022").ToString("N0"), Feld<Label>(fenster, "labelEinwohner").Text);
                Chart uebersicht = Feld<Chart>(fenster, "chartÜbersicht");
                Assert.Equal(SeriesChartType.Pie, uebersicht.Series.Single().ChartType);
                Feld<Button>(fenster, "buttonLeerwohnungsziffer").PerformClick();
                // After the vacancy-rate button the pie series has 8 points.
                Assert.Equal(8, uebersicht.Series.Single().Points.Count);
                foreach (TabPage seite in Feld<TabControl>(fenster, "tabControl1").TabPages)
                    foreach (Button grafik in seite.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>())
                        grafik.PerformClick();
                Assert.Equal(new[] { "Übersicht", "Miethäuser", "Eigentum", "Bauland" }, Feld<TabControl>(fenster, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Text));
            }
        }

        [Fact]
        public void LocalityAndRegionWindowsShowTheirOwnFigures()
        {
            Analyze_OrtschaftController.SetupOrtschaft(new OrtschaftAuswahl { IdArt = AuswahlNachIdOderDbase.dbaseId, OrtschaftDBaseId = "O3011" });
            // The locality window is only constructed, not shown, before its median label is read.
            using (var fenster = new ImoCommander_Analyse(AnalyseDataBase.ortschaft, "3011 Bern"))
                Assert.Equal(Analyze_MietHausController.ZTextMedian(AnalyseDataBase.ortschaft), Feld<Label>(fenster, "labelMieteMedian").Text);

            Analyze_RegionDB.Analyze_Regions = new System.Collections.Generic.List<lorveTo.Analysis.MODEL.Analyze_RegionElement>();
            var region = new lorveTo.Analysis.MODEL.Analyze_RegionElement();
            // The region spans 7.2–7.7 × 46.7–47.2; its listings are loaded with SetInseratesDB
            // before the window is built, and the counts are checked against gemeinde ids 4, 5 and
            // 6.
            region.CreateNew(new lorveTo.Analysis.MODEL.Analyze_PointD { Point_X = 7.2, Point_Y = 46.7 }, new lorveTo.Analysis.MODEL.Analyze_PointD { Point_X = 7.7, Point_Y = 47.2 }, "Bern und Thun", "");
            Analyze_RegionDB.Analyze_Regions.Add(region);
            Analyze_RegionController.SetInseratesDB(Analyze_RegionController.RetriveInfosOfRegion(region.Analyze_RegionGUI));
            using (var fenster = new ImoCommander_Analyse(AnalyseDataBase.region, "Bern und Thun"))
            {
                Assert.Equal(Db.Value("SELECT COUNT(*)" + Db.Inserate + "t.gemeinde_idgemeinde IN (4, 5, 6)"), N(Feld<Label>(fenster, "labelRegionInserate").Text));
                // Find searches all nested controls, so an empty result means the region window
                // has no population label anywhere.
                Assert.Empty(fenster.Controls.Find("labelEinwohner", true));
                Assert.Equal(Db.Value("SELECT COUNT(*)" + Db.Inserate + "t.gemeinde_idgemeinde IN (4, 5, 6) AND objektart = 'Bauland'"), Listings(Feld<Chart>(fenster, "chartBauland")).Count);
            }
        }

        [Fact]
        public void HouseWindowShowsTreeFiguresAndAChosenListing()
        {
            Analyze_HausController.SetupHaus(new HausAuswahl { IdHaus = 26 });
            using (var fenster = new ImoCommander_Analyse())
            {
                fenster.Show();
                TreeView baum = Feld<TreeView>(fenster, "treeViewHaus");
                Assert.Equal("Kramgasse 5, 3011 Bern in Bern", baum.Nodes["HOME"].Text);
                Assert.Equal("8", Feld<Label>(fenster, "labelHausInserate").Text);
                // Find with searchAllChildren set locates listing 100260 at any depth of the tree;
                // selecting it switches to the "Inserat" tab and shows that listing.
                TreeNode inserat = baum.Nodes.Find("100260", true).Single();

                baum.SelectedNode = inserat;

                Assert.Equal("Inserat", Feld<TabControl>(fenster, "tabControl1").SelectedTab.Text);
                Assert.StartsWith("100260 (", Feld<Label>(fenster, "labelInseratNummer").Text);
                Assert.Equal(Db.Value("SELECT objektBaujahr FROM objekt WHERE objektInseratNummer = 100260").ToString(), Feld<Label>(fenster, "labelAttributobjektBaujahr").Text);
            }
        }
    }
}
