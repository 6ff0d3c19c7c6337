/*
 * Loads all data for one Gemeinde selection into the static Analyze_GemeindeDB store.
 * SetupGemeinde replaces the four lists and keeps the selection. When IdArt is dbaseId, it first
 * fills in the Gemeinde id, Kanton and name from the dbase id. RetriveGemeinde then fetches
 * listings for the selection, and insight, Leer and Steuer rows by the Gemeinde id.
 */
using lorveTo.Analysis.MODEL;

namespace lorveTo.Analysis
{
    public static class Analyze_GemeindeController
    {
        public static GemeindeAuswahl Auswahl;

        public static void SetupGemeinde(GemeindeAuswahl auswahl)
        {
            // New lists are created on every call, so the AddRange calls below never append to
            // results from an earlier selection.
            Analyze_GemeindeDB.GemeindeInserats = new System.Collections.Generic.List<Analyze_InseratElement>();
            Analyze_GemeindeDB.GemInsightElements = new System.Collections.Generic.List<Analyze_GemInsAnaElement>();
            Analyze_GemeindeDB.GemInsLeerElements = new System.Collections.Generic.List<Analyze_GemInsLeerElement>();
            Analyze_GemeindeDB.GemInsSteuerElements = new System.Collections.Generic.List<Analyze_GemInsSteuerElement>();

            Auswahl = auswahl;

            switch (auswahl.IdArt)
            {
                case AuswahlNachIdOderDbase.dbaseId:
                    // For any other id kind the selection is used as given, so the caller must
                    // already have set IdGemeindeAusgewaehlt.
                    EnrichGemeindeAuswahl();
                    break;

                default:
                    break;
            }
            RetriveGemeinde();
        }

        public static void EnrichGemeindeAuswahl()
        {
            Analyze_Gemeinde result = Analyze_Retriever.GetAnalyze_Gemeinde(Auswahl.GemeindeDBaseId);

            Auswahl.IdGemeindeAusgewaehlt = result.idgemeinde;
            Auswahl.GemeindeKantonAusgewaehlt = result.kanton_idkanton.ToString();
            Auswahl.GemeindeNameAusgewaehlt = result.gemeindeName;
        }

        private static void RetriveGemeinde()
        {
            Analyze_GemeindeDB.GemeindeAuswahlDB = Auswahl;

            Analyze_GemeindeDB.GemeindeInserats.AddRange(Analyze_Retriever.GetGemeinde(Auswahl));
            Analyze_GemeindeDB.GemInsightElements.AddRange(Analyze_Retriever.GetGemInsAnalytics(Auswahl.IdGemeindeAusgewaehlt));
            Analyze_GemeindeDB.GemInsLeerElements.AddRange(Analyze_Retriever.GetInsLeer(Auswahl.IdGemeindeAusgewaehlt));
            Analyze_GemeindeDB.GemInsSteuerElements.AddRange(Analyze_Retriever.GetGemInsSteuer(Auswahl.IdGemeindeAusgewaehlt));
        }
    }
}
