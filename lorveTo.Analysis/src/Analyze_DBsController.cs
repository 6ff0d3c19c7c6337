/*
 * Keeps retrieved data tables in the shared static store Analyze_DbsDB. Setup resets the two
 * single tables and the two GUID-tagged lists, and the LoadDB overloads replace the single
 * Gemeinde or Ortschaft table. The Add methods append a freshly retrieved table under a new GUID,
 * which RetriveDataTable later uses to find it in either list. Setup must run before any Add or
 * lookup call, because the lists are null until it assigns them.
 */
using lorveTo.Analysis.MODEL;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace lorveTo.Analysis
{
    public static class Analyze_DBsController
    {
        public static void Setup()
        {
            Analyze_DbsDB.GemeindeDB = new DataTable();
            Analyze_DbsDB.OrtschaftDB = new DataTable();
            Analyze_DbsDB.DbsGemeindeElements = new List<Analyze_DbElement>();
            Analyze_DbsDB.DbsOrtschaftElements = new List<Analyze_DbElement>();
        }

        public static void LoadDB(GemeindeAuswahl auswahl)
        {
            Analyze_DbsDB.GemeindeDB = Analyze_Retriever.GetGemeindeDt(auswahl);
        }

        public static void LoadDB(OrtschaftAuswahl auswahl)
        {
            Analyze_DbsDB.OrtschaftDB = Analyze_Retriever.GetOrtschaftDt(auswahl);
        }

        public static void AddDBOrtschaft(OrtschaftAuswahl auswahl)
        {
            // Each call retrieves again and draws a new random GUID, so adding the same selection
            // twice gives two entries with different keys.
            Analyze_DbsDB.DbsOrtschaftElements.Add(new Analyze_DbElement { GUID = System.Guid.NewGuid().ToString(), dataTable = Analyze_Retriever.GetOrtschaftDt(auswahl) });
        }

        public static void AddDBGemeinde(GemeindeAuswahl auswahl)
        {
            Analyze_DbsDB.DbsGemeindeElements.Add(new Analyze_DbElement { GUID = System.Guid.NewGuid().ToString(), dataTable = Analyze_Retriever.GetGemeindeDt(auswahl) });
        }

        public static DataTable RetriveDataTable(string GUID)
        {
            List<Analyze_DbElement> target = new List<Analyze_DbElement>();
            target.AddRange(Analyze_DbsDB.DbsGemeindeElements);
            target.AddRange(Analyze_DbsDB.DbsOrtschaftElements);
            // Gemeinde entries are searched before Ortschaft entries; an unknown GUID returns null
            // rather than throwing.
            return target.Where(result => result.GUID == GUID).Select(result => result.dataTable).FirstOrDefault();
        }
    }
}
