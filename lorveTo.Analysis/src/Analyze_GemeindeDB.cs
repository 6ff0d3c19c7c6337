/*
 * Static store filled by Analyze_GemeindeController.SetupGemeinde: the current selection plus its
 * listings and its insight, Leer and Steuer rows, with each list replaced on every setup.
 */
using lorveTo.Analysis.MODEL;
using System.Collections.Generic;

namespace lorveTo.Analysis
{
    public static class Analyze_GemeindeDB
    {
        public static GemeindeAuswahl GemeindeAuswahlDB { get; set; }
        public static List<Analyze_InseratElement> GemeindeInserats { get; set; }
        public static List<Analyze_GemInsAnaElement> GemInsightElements { get; set; }
        public static List<Analyze_GemInsLeerElement> GemInsLeerElements { get; set; }
        public static List<Analyze_GemInsSteuerElement> GemInsSteuerElements { get; set; }
    }
}
