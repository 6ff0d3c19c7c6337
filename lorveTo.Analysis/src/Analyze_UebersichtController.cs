/*
 * Supplies display strings and charts for an overview page, reading one of three static data
 * sources chosen by an AnalyseDataBase value. Each public method gets its list through a private
 * Retrive* switch (listings, municipal analytics, vacancy or tax elements). It then either counts
 * or reads the first element and formats it, or builds a ChartSettings and hands it to
 * Analyze_Charts.ChartAnalyse. Listings are mapped for gemeinde, ortschaft and region, while the
 * analytics, vacancy and tax lists are mapped only for gemeinde and ortschaft. The lists are
 * static properties read at call time, so results reflect whatever they hold at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using static lorveTo.Analysis.Analyze_Charts;

namespace lorveTo.Analysis
{
    /// <summary>
    /// Kompletter Inseratenbestand aus der Gemeinde und Ortschaft, oder Sonderselektion (ähnlich der Konzentration) mit allen Objekttypen 
    /// </summary>
    public static class Analyze_UebersichtController
    {
        /// <summary>
        /// Counts every listing of the chosen source and formats it with "N0", which adds culture
        /// group separators and no decimals, so 12345 becomes "12,345" under en-US.
        /// </summary>
        public static string ZTextAnzahlInserate(AnalyseDataBase db)
        {
            int anzahl = RetriveDB(db).Count();
            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Counts only listings flagged IsKaufen, formatted the same way as the total.
        /// </summary>
        public static string ZTextAnzahlKaufen(AnalyseDataBase db)
        {
            int anzahl = RetriveDB(db).Where(x => x.IsKaufen == true).Count();
            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Counts only listings flagged IsMiete; a listing carrying both flags is counted here and
        /// in ZTextAnzahlKaufen.
        /// </summary>
        public static string ZTextAnzahlMieten(AnalyseDataBase db)
        {
            int anzahl = RetriveDB(db).Where(x => x.IsMiete == true).Count();
            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Returns the first municipal analytics element, or null when the list is empty, so
        /// callers must check for null before reading fields.
        /// </summary>
        public static Analyze_GemInsAnaElement ZTextAngabenAnalytics(AnalyseDataBase db)
        {
            if (RetriveGemAnalytics(db).Any())
            {
                // Any() has just been true, so FirstOrDefault here always yields a real element.
                return RetriveGemAnalytics(db).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Returns the Jahr of the first analytics element as plain digits, or an empty string when
        /// there is none, so a label simply shows nothing.
        /// </summary>
        public static string ZTextAnalyticsJahr(AnalyseDataBase db)
        {
            if (RetriveGemAnalytics(db).Any())
            {
                int jahr = RetriveGemAnalytics(db).FirstOrDefault().Jahr;
                return jahr.ToString();
            }
            return "";
        }

        /// <summary>
        /// Same first-or-null pattern as ZTextAngabenAnalytics, applied to the tax elements.
        /// </summary>
        public static Analyze_GemInsSteuerElement ZTextAngabenSteuer(AnalyseDataBase db)
        {
            if (RetriveSteuerFAnalytics(db).Any())
            {
                return RetriveSteuerFAnalytics(db).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Formats WohnungsBestand of the first vacancy element with "N0"; an empty list yields an
        /// empty string instead of zero.
        /// </summary>
        public static string ZTextAnzahlWohnungen(AnalyseDataBase db)
        {
            if (RetriveLeerstandAnalytics(db).Any())
            {
                var anzahl = RetriveLeerstandAnalytics(db).FirstOrDefault().WohnungsBestand.ToString("N0");
                return anzahl;
            }
            return "";
        }

        /// <summary>
        /// Builds a pie chart over all listings, labelled "ANZAHL OBJEKTARTEN", with automatic
        /// range. The list from RetriveDB is passed as is, not copied.
        /// </summary>
        public static Chart Kuchen(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveDB(db);
            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Kuchen,
                InseratObjekte = result,
                Description = "ANZAHL OBJEKTARTEN",
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            // The chart returned by ChartAnalyse is what the caller gets, so callers should use
            // the return value rather than rely on chart1 being modified in place.
            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Same pie chart as Kuchen, restricted to IsKaufen listings; ToList materialises the
        /// filter into a new list before it is handed on.
        /// </summary>
        public static Chart KuchenKaufen(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveDB(db)
                .Where(x => x.IsKaufen);

            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Kuchen,
                InseratObjekte = result.ToList(),
                Description = "ANZAHL OBJEKTARTEN",
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Same pie chart as Kuchen, restricted to IsMiete listings.
        /// </summary>
        public static Chart KuchenMieten(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveDB(db)
                .Where(x => x.IsMiete);

            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Kuchen,
                InseratObjekte = result.ToList(),
                Description = "ANZAHL OBJEKTARTEN",
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Line chart over years from the vacancy elements. This method and the four that follow
        /// differ only in ChartAnalyseTyp. None of them sets a Description, and the identity Select
        /// plus ToList only copies the list.
        /// </summary>
        public static Chart LeerMieten(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveLeerstandAnalytics(db)
                .Select(x => x);

            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Lines_X_Years_Y_LeereMiet,
                LeerFlaecheObjekte = result.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Line chart over years from the vacancy elements, using the LeereKauf chart type.
        /// </summary>
        public static Chart LeerKaufen(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveLeerstandAnalytics(db)
                .Select(x => x);

            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Lines_X_Years_Y_LeereKauf,
                LeerFlaecheObjekte = result.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Line chart over years from the vacancy elements, using the LeereBestand chart type.
        /// </summary>
        public static Chart LeerBestand(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveLeerstandAnalytics(db)
                .Select(x => x);

            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Lines_X_Years_Y_LeereBestand,
                LeerFlaecheObjekte = result.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Line chart over years from the vacancy elements, using the LeereEfhNeub chart type.
        /// </summary>
        public static Chart LeerEfhNeubau(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveLeerstandAnalytics(db)
                .Select(x => x);

            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Lines_X_Years_Y_LeereEfhNeub,
                LeerFlaecheObjekte = result.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Bar chart over years from the vacancy elements, the only non-line chart among the
        /// vacancy charts.
        /// </summary>
        public static Chart LeerZiffer(Chart chart1, AnalyseDataBase db)
        {
            var result = RetriveLeerstandAnalytics(db)
                .Select(x => x);

            ChartSettings chartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Balken_X_Years_Y_LeereZiffer,
                LeerFlaecheObjekte = result.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };

            chart1 = Analyze_Charts.ChartAnalyse(chart1, chartSettings);

            return chart1;
        }

        /// <summary>
        /// Maps the enum to the matching static listing list; any value outside the three cases
        /// yields null.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveDB(AnalyseDataBase db)
        {
            switch (db)
            {
                case AnalyseDataBase.gemeinde:
                    return Analyze_GemeindeDB.GemeindeInserats;
                case AnalyseDataBase.ortschaft:
                    return Analyze_OrtschaftDB.OrtschaftInserats;
                case AnalyseDataBase.region:
                    return Analyze_RegionDB.RegionInserats;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only gemeinde and ortschaft have analytics lists; region and any other value give null.
        /// </summary>
        private static List<Analyze_GemInsAnaElement> RetriveGemAnalytics(AnalyseDataBase db)
        {
            switch (db)
            {
                case AnalyseDataBase.gemeinde:
                    return Analyze_GemeindeDB.GemInsightElements;
                case AnalyseDataBase.ortschaft:
                    return Analyze_OrtschaftDB.GemInsightElements;
                case AnalyseDataBase.region:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Vacancy lookup with the same mapping as RetriveGemAnalytics: null for region and unknown
        /// values.
        /// </summary>
        private static List<Analyze_GemInsLeerElement> RetriveLeerstandAnalytics(AnalyseDataBase db)
        {
            switch (db)
            {
                case AnalyseDataBase.gemeinde:
                    return Analyze_GemeindeDB.GemInsLeerElements;
                case AnalyseDataBase.ortschaft:
                    return Analyze_OrtschaftDB.GemInsLeerElements;
                case AnalyseDataBase.region:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Tax lookup with the same gemeinde/ortschaft-only mapping.
        /// </summary>
        private static List<Analyze_GemInsSteuerElement> RetriveSteuerFAnalytics(AnalyseDataBase db)
        {
            switch (db)
            {
                case AnalyseDataBase.gemeinde:
                    return Analyze_GemeindeDB.GemInsSteuerElements;
                case AnalyseDataBase.ortschaft:
                    return Analyze_OrtschaftDB.GemInsSteuerElements;
                case AnalyseDataBase.region:
                    return null;
                default:
                    return null;
            }
        }

    }
}
