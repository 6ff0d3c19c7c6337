/*
 * Plain value types with only auto-properties, holding identifiers and display values for Inserat,
 * Gemeinde, Ortschaft, Haus and Region selections. Because they are structs, they are copied on
 * assignment, on passing and on return, so setting a property on a copy leaves the original
 * unchanged.
 */
using lorveTo.Analysis.MODEL;
using System.Windows.Forms;

namespace lorveTo.Analysis
{
    public struct InseratRawAuswahl{
            public int InseratNrRaw { get; set; }

    }


    public struct InseratLongAuswahl
    {
        public int InseratNummer { get; set; }
    }

    public struct InseratShortAuswahls
    {
        public int InseratNummer { get; set; }
    }

    /// <summary>
    /// A default instance holds 0 for every int and null for every string, so readers cannot rely
    /// on the names being set.
    /// </summary>
    public struct GemeindeAuswahl
    {
        public AuswahlNachIdOderDbase IdArt { get; set; }

        public int IdGemeindeAusgewaehlt { get; set; }
        public string GemeindeKantonAusgewaehlt { get; set; }
        public string GemeindeNameAusgewaehlt { get; set; }
        public string GemeindeDBaseId { get; set; }
    }

    public struct OrtschaftAuswahl
    {
        public AuswahlNachIdOderDbase IdArt { get; set; }
        public int IdOrtschaft { get; set; }
        public string NameOrtschaft { get; set; }
        public int PLZOrtschaft { get; set; }
        public string GemeineName { get; set; }
        public int IdGemeinde { get; set; }

        public string Kanton { get; set; }

        public string OrtschaftDBaseId { get; set; }
    }

    public struct HausAuswahl
    {
        public int IdHaus { get; set; }
        public string HausAdresse { get; set; }
        public int HausAnzahlInserate { get; set; }
        public string HausOrtschaft { get; set; }
        /// <summary>
        /// Stored as a string, while OrtschaftAuswahl keeps PLZOrtschaft as an int.
        /// </summary>
        public string HausPLZ { get; set; }
    }

    public struct RegionAuswahl
    {
        public string RegionName { get; set; }
        public string RegionDesc { get; set; }
        public string RegionGuid { get; set; }
        public Analyze_PointD Point1 { get; set; }
        public Analyze_PointD Point2 { get; set; }

        public int AnzahlMietInserate { get; set; }

        public int AnzahlKaufInserate { get; set; }


    }
}
