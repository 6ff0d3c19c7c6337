/*
 * Loads all data for one Ortschaft selection into the static Analyze_OrtschaftDB store.
 * SetupOrtschaft replaces the four lists and keeps the selection. When IdArt is dbaseId, it fills
 * in the Gemeinde and Ortschaft ids, the names and the PLZ from the dbase id. RetriveOrtschaft
 * then fetches listings for the selection, and insight, Leer and Steuer rows by the owning
 * Gemeinde id. Those three lists therefore describe the whole Gemeinde rather than the Ortschaft.
 */
using lorveTo.Analysis.MODEL;

namespace lorveTo.Analysis
{
    public static class Analyze_OrtschaftController
    {
        private static OrtschaftAuswahl Auswahl;

        public static void SetupOrtschaft(OrtschaftAuswahl auswahl)
        {
            Analyze_OrtschaftDB.OrtschaftInserats = new System.Collections.Generic.List<Analyze_InseratElement>();
            Analyze_OrtschaftDB.GemInsightElements = new System.Collections.Generic.List<Analyze_GemInsAnaElement>();
            Analyze_OrtschaftDB.GemInsLeerElements = new System.Collections.Generic.List<Analyze_GemInsLeerElement>();
            Analyze_OrtschaftDB.GemInsSteuerElements = new System.Collections.Generic.List<Analyze_GemInsSteuerElement>();

            Auswahl = auswahl;

            switch (auswahl.IdArt)
            {
                case AuswahlNachIdOderDbase.dbaseId:
                    // For any other id kind the caller must already have set IdGemeinde, since
                    // RetriveOrtschaft uses it for three of its four queries.
                    EnrichOrtschaftAuswahl();
                    break;

                default:
                    break;
            }
            RetriveOrtschaft();
        }

        public static void EnrichOrtschaftAuswahl()
        {
            Analyze_Ortschaft result = Analyze_Retriever.GetAnalyze_Ortschaft(Auswahl.OrtschaftDBaseId);

            Auswahl.IdGemeinde = result.GemeindeId;
            Auswahl.IdOrtschaft = result.OrtschaftId;
            Auswahl.GemeineName = result.GemeindeId.ToString();
            Auswahl.NameOrtschaft = result.OrtschaftsName;
            Auswahl.PLZOrtschaft = result.PLZ;
        }

        private static void RetriveOrtschaft()
        {
            Analyze_OrtschaftDB.OrtschaftAuswahlDB = Auswahl;
            Analyze_OrtschaftDB.OrtschaftInserats.AddRange(Analyze_Retriever.GetOrtschaft(Auswahl));
            Analyze_OrtschaftDB.GemInsightElements.AddRange(Analyze_Retriever.GetGemInsAnalytics(Auswahl.IdGemeinde));
            Analyze_OrtschaftDB.GemInsLeerElements.AddRange(Analyze_Retriever.GetInsLeer(Auswahl.IdGemeinde));
            Analyze_OrtschaftDB.GemInsSteuerElements.AddRange(Analyze_Retriever.GetGemInsSteuer(Auswahl.IdGemeinde));
        }
    }
}
