/*
 * Static store filled by Analyze_OrtschaftController.SetupOrtschaft: the current selection, its
 * listings, and the Gemeinde-level insight, Leer and Steuer rows, with each list replaced on every
 * setup.
 */
using lorveTo.Analysis.MODEL;
using System.Collections.Generic;

namespace lorveTo.Analysis
{
    public static class Analyze_OrtschaftDB
    {
        public static OrtschaftAuswahl OrtschaftAuswahlDB { get; set; }
        public static List<Analyze_InseratElement> OrtschaftInserats { get; set; }

        public static List<Analyze_GemInsAnaElement> GemInsightElements { get; set; }
        public static List<Analyze_GemInsLeerElement> GemInsLeerElements { get; set; }
        public static List<Analyze_GemInsSteuerElement> GemInsSteuerElements { get; set; }
    }
}
