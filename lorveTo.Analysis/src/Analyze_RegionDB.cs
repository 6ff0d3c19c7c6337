/*
 * Static store for region analysis: region elements, their listings, a working DataTable and a
 * path, all null until assigned.
 */
using lorveTo.Analysis.MODEL;
using System;
using System.Collections.Generic;
using System.Data;

namespace lorveTo.Analysis
{
    public static class Analyze_RegionDB
    {
        public static List<Analyze_RegionElement> Analyze_Regions { get; set; }

        public static List<Analyze_InseratElement> RegionInserats { get; set; }

        public static DataTable WorkTable { get; set; }
        public static String Path { get; set; }
    }
}
