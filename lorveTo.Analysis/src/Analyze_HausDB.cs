/*
 * Static store for the house views, filled by Analyze_HausController with a house's listings,
 * their grouped display entries, and one detailed listing.
 */
using lorveTo.Analysis.MODEL;
using System.Collections.Generic;

namespace lorveTo.Analysis
{
    public static class Analyze_HausDB
    {
        public static HausAuswahl HausAuswahlDB { get; set; }

        public static List<Analyze_InseratElement> HausInserats;

        public static List<AnzeigeHausObjektarten> AnzeigeObjektArten { get; set; }

        public static Analyze_InseratElement Inserat { get; set; }

        public static List<Analyze_MultiElement> MultiElements;
    }
}
