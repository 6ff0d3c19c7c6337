using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using imoAPI;
using lorveTo.Analysis;
using lorveTo.Analysis.CONTROLLER;
using lorveTo.Analysis.MODEL;

namespace jalreLin
{
    /// <summary>
    /// Main window: the map, and an analysis window for each selection the map sends up, as far as
    /// the login is licensed for analyses.
    /// </summary>
    public partial class ImoCommander_Main : Form
    {
        public ImoCommander_Main()
        {
            DatenVorbereiten();
            InitializeComponent();
        }

        /// <summary>
        /// Makes the stores that the map and the analyses read: the regions and the comparison
        /// objects from their files next to the program, when they exist, and the selection tables.
        /// </summary>
        private static void DatenVorbereiten()
        {
            Analyze_RegionDB.Path = Path.Combine(Application.StartupPath, "Regionen.xml");
            Analyze_RegionDB.Analyze_Regions = new List<Analyze_RegionElement>();
            Analyze_RegionDB.RegionInserats = new List<Analyze_InseratElement>();
            if (File.Exists(Analyze_RegionDB.Path)) Analyze_RegionController.ReadRegionsFromFile();

            Analyze_VergleichsobjekteDB.Path = Path.Combine(Application.StartupPath, "Vergleichsobjekte.xml");
            if (File.Exists(Analyze_VergleichsobjekteDB.Path)) Analyze_VergleichsobjekteController.ReadWorkTableFromFile();
            else Analyze_VergleichsobjekteController.Setup();

            Analyze_DBsController.Setup();
        }

        /// <summary>Analyses need a licensed login; otherwise the window says so.</summary>
        private bool Lizenziert()
        {
            if (APIController.LoginStatusRaport == APIController.ApiLoginStatusRaport.ReachableTokenUserFreig) return true;
            toolStripStatusLabelMeldung.Text = "Analysen brauchen eine Lizenz: dieser Benutzer ist nicht freigeschaltet.";
            return false;
        }

        private void Map_Gemeinde(object sender, EventGemeindeAnalysierenFull data)
        {
            if (!Lizenziert()) return;
            Analyze_GemeindeController.SetupGemeinde(data.GemeindeAuswahlEvent);
            new ImoCommander_Analyse(AnalyseDataBase.gemeinde, Analyze_GemeindeDB.GemeindeAuswahlDB.GemeindeNameAusgewaehlt).Show(this);
        }

        private void Map_Ortschaft(object sender, EventOrtschaftAnalysierenFull data)
        {
            if (!Lizenziert()) return;
            Analyze_OrtschaftController.SetupOrtschaft(data.OrtschaftAuswahlEvent);
            OrtschaftAuswahl auswahl = Analyze_OrtschaftDB.OrtschaftAuswahlDB;
            new ImoCommander_Analyse(AnalyseDataBase.ortschaft, auswahl.PLZOrtschaft + " " + auswahl.NameOrtschaft).Show(this);
        }

        /// <summary>The event carries only the region's GUID; its corners come from the store.</summary>
        private void Map_Region(object sender, EventRegionAnalysierenFull data)
        {
            if (!Lizenziert()) return;
            RegionAuswahl auswahl = Analyze_RegionController.RetriveInfosOfRegion(data.RegionAuswahlEvent.RegionGuid);
            Analyze_RegionController.SetInseratesDB(auswahl);
            new ImoCommander_Analyse(AnalyseDataBase.region, auswahl.RegionName).Show(this);
        }

        private void Map_Haus(object sender, EventHausAnalysierenFull data)
        {
            if (!Lizenziert()) return;
            Analyze_HausController.SetupHaus(data.HausAuswahlEvent);
            new ImoCommander_Analyse().Show(this);
        }

        private void Map_RegionNeuAufbauen(object sender, EventArgs e)
        {
            Analyze_RegionController.WriteRegionsToFile();
        }
    }
}
