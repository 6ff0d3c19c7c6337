/*
 * Static state written by Analyze_DBsController: the latest single Gemeinde and Ortschaft tables
 * and the GUID-tagged table lists.
 */
using lorveTo.Analysis.MODEL;
using System.Collections.Generic;
using System.Data;

namespace lorveTo.Analysis
{
    public static class Analyze_DbsDB
    {
        public static DataTable GemeindeDB;
        public static DataTable OrtschaftDB;

        public static List<Analyze_DbElement> DbsGemeindeElements { get; set; }
        public static List<Analyze_DbElement> DbsOrtschaftElements { get; set; }
    }
}
