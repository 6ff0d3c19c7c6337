using System;
using System.Collections.Generic;
using System.Data;

namespace lorveTo.Analysis
{
    /// <summary>
    /// Shared store of the user's comparison objects: the working table, the listings built from
    /// it, their grouping by object type, and the file they are kept in.
    /// </summary>
    public static class Analyze_VergleichsobjekteDB
    {
        public static DataTable WorkTable { get; set; }

        public static List<Analyze_InseratElement> VergleichsObjekte { get; set; }

        public static List<AnzeigeHausObjektarten> AnzeigeObjektarten { get; set; }

        public static String Path { get; set; }
    }
}
