/*
 * Each public method creates a fresh APITransformedData, asks it for one DataTable and turns the
 * rows into model objects through Elemente, or through Inserate, which also fixes the element
 * length: Short for municipality, locality and region, Long for a house or a single listing
 * number. GetAnalyze_Gemeinde, GetAnalyze_Ortschaft and GetHausElement read only Rows[0], so an
 * empty result throws and any further rows are ignored. The two Dt methods return the table
 * unconverted. The Count methods bypass the API and query the database server directly. No state
 * is kept between calls, and each count opens and closes its own connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using imoAPI;
using imoReader.Auxiliary;
using lorveTo.Analysis.MODEL;
using MySqlConnector;

namespace lorveTo.Analysis
{
    /// <summary>
    /// Fetches the tables of a selection from the listing service and turns their rows into the
    /// model classes; counts the listing databases directly on the database server.
    /// </summary>
    public static class Analyze_Retriever
    {
        /// <summary>One model object per row of the table.</summary>
        private static List<T> Elemente<T>(DataTable dt, System.Func<DataRow, T> element)
        {
            // Cast is needed because DataRowCollection is not generic; row order is kept, and an
            // empty table gives an empty list.
            return dt.Rows.Cast<DataRow>().Select(element).ToList();
        }

        private static List<Analyze_InseratElement> Inserate(DataTable dt, InseratElementLaenge laenge)
        {
            // The same length goes to every element's constructor, so one call never mixes short
            // and long elements.
            return Elemente(dt, row => new Analyze_InseratElement(row, laenge));
        }

        public static List<Analyze_InseratElement> GetGemeinde(GemeindeAuswahl auswahl)
        {
            return Inserate(new APITransformedData().GetAnalyze_InseratElementByGemeinde(auswahl.IdGemeindeAusgewaehlt), InseratElementLaenge.Short);
        }

        public static List<Analyze_InseratElement> GetOrtschaft(OrtschaftAuswahl auswahl)
        {
            var api = new APITransformedData();
            // When IdArt is dbaseId the locality is looked up by OrtschaftDBaseId, otherwise by
            // IdOrtschaft.
            DataTable dt = auswahl.IdArt == AuswahlNachIdOderDbase.dbaseId
                ? api.GetAnalyze_InseratElementByOrtschaft(auswahl.OrtschaftDBaseId)
                : api.GetAnalyze_InseratElementByOrtschaft(auswahl.IdOrtschaft);
            return Inserate(dt, InseratElementLaenge.Short);
        }

        public static List<Analyze_InseratElement> GetInseratesFromRegion(RegionAuswahl auswahl)
        {
            // The two corner points go in as X1, Y1, X2, Y2, in that order.
            return Inserate(new APITransformedData().GetAnalyze_InseratElementByRegion(auswahl.Point1.Point_X, auswahl.Point1.Point_Y, auswahl.Point2.Point_X, auswahl.Point2.Point_Y), InseratElementLaenge.Short);
        }

        /// <summary>
        /// The listings of a house in long form, so that floors and details are known.
        /// </summary>
        public static List<Analyze_InseratElement> GetHaus(HausAuswahl haus)
        {
            return Inserate(new APITransformedData().GetAnalyze_InseratElementByHaus(haus.IdHaus), InseratElementLaenge.Long);
        }

        public static Analyze_InseratElement GetInseratLong(InseratLongAuswahl auswahl)
        {
            // FirstOrDefault gives null when no listing has that number; if several rows come
            // back, only the first is used.
            return Inserate(new APITransformedData().GetAnalyze_InseratElementByInseratNr(auswahl.InseratNummer), InseratElementLaenge.Long).FirstOrDefault();
        }

        public static Analyze_Gemeinde GetAnalyze_Gemeinde(string gemeindeDBaseId)
        {
            // Rows[0] throws IndexOutOfRangeException when the id matches no row.
            return new Analyze_Gemeinde(new APITransformedData().GetAnalyze_GemeindeByDBaseId(gemeindeDBaseId).Rows[0]);
        }

        public static Analyze_Ortschaft GetAnalyze_Ortschaft(string ortschaftDBaseId)
        {
            return new Analyze_Ortschaft(new APITransformedData().GetAnalyze_OrtschaftByDBaseId(ortschaftDBaseId).Rows[0]);
        }

        public static Analyze_HausElement GetHausElement(int idHaus)
        {
            return new Analyze_HausElement(new APITransformedData().GetAnalyze_HausElement(idHaus).Rows[0]);
        }

        public static List<Analyze_GemInsAnaElement> GetGemInsAnalytics(int idGemeinde)
        {
            return Elemente(new APITransformedData().GetAnalyze_GemInsAnaElementByGemeinde(idGemeinde), row => new Analyze_GemInsAnaElement(row));
        }

        public static List<Analyze_GemInsLeerElement> GetInsLeer(int idGemeinde)
        {
            return Elemente(new APITransformedData().GetAnalyze_GemInsLeerElementByGemeinde(idGemeinde), row => new Analyze_GemInsLeerElement(row));
        }

        public static List<Analyze_GemInsSteuerElement> GetGemInsSteuer(int idGemeinde)
        {
            return Elemente(new APITransformedData().GetAnalyze_GemInsSteuerElementByGemeinde(idGemeinde), row => new Analyze_GemInsSteuerElement(row));
        }

        /// <summary>
        /// The listings of a municipality in long form, as one table.
        /// </summary>
        public static DataTable GetGemeindeDt(GemeindeAuswahl auswahl)
        {
            return new APITransformedData().GetAnalyze_InseratElementLongByGemeinde(auswahl.IdGemeindeAusgewaehlt);
        }

        /// <summary>
        /// The listings of a locality in long form, as one table.
        /// </summary>
        public static DataTable GetOrtschaftDt(OrtschaftAuswahl auswahl)
        {
            // Only IdOrtschaft is used here; IdArt is not consulted.
            return new APITransformedData().GetAnalyze_InseratElementLongByOrtschaft(auswahl.IdOrtschaft);
        }

        /// <summary>
        /// Number of raw listings in the raw database of that name.
        /// </summary>
        public static int CountRaw(string dbname)
        {
            // The table inseratRaw is read from the database named by dbname, such as one returned
            // by CreateDbList.GetRawDbs.
            return Count(dbname, "SELECT COUNT(*) FROM inseratRaw");
        }

        /// <summary>
        /// Number of transformed listings in lorveTo_Com.
        /// </summary>
        public static int CountCom()
        {
            return Count("lorveTo_Com", "SELECT COUNT(*) FROM objekt");
        }

        private static int Count(string database, string sql)
        {
            // Only the database is replaced; server and credentials stay as in the configured
            // connection string.
            var builder = new MySqlConnectionStringBuilder(CreateDbList.ConnectionString) { Database = database };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                // The using blocks close the connection and dispose of the command even when Open
                // or the query throws.
                connection.Open();
                // MySQL returns COUNT(*) as a 64-bit value; Convert.ToInt32 narrows it and throws
                // OverflowException above int.MaxValue.
                return System.Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
