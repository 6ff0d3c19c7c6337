/*
 * Computes summary figures and builds charts for purchase listings of seven house kinds, drawn
 * from one of three listing sources chosen by an AnalyseDataBase value. Every public method starts
 * from RetriveEigentumsHaus, which takes the list RetriveDB picks and keeps only entries flagged
 * for purchase, having an area, priced as Kaufpreis and of one of the seven kinds. The ZText
 * methods reduce the kept prices to a string formatted with "N0". The chart methods pack the kept
 * listings into a ChartSettings, in some cases with comparison listings filtered the same way, and
 * hand the chart and the settings to Analyze_Charts.ChartAnalyse. The class holds no state of its
 * own, so results reflect whatever the static source lists contain at call time.
 */
using imoReader.Auxiliary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace lorveTo.Analysis
{
    public static class Analyze_EigentumsHausController
    {
        public static string ZTextAnzahlEigentumsWohnungen(AnalyseDataBase db)
        {
            // An empty selection formats as "0". With a culture that groups by commas, 1234
            // listings give "1,234".
            return RetriveEigentumsHaus(db).Count().ToString("N0");
        }

        public static string ZTextMax(AnalyseDataBase db)
        {
            // The count check makes an empty selection return "0" instead of calling Max on no
            // elements. RetriveEigentumsHaus runs twice here, and each call rebuilds the filtered
            // list from the source.
            if (RetriveEigentumsHaus(db).Count() > 0)  { return RetriveEigentumsHaus(db).Select(d => d.Preis).Max().ToString("N0"); }
            return "0";
        }

        public static string ZTextMin(AnalyseDataBase db)
        {
            // Uses the same empty guard as ZTextMax, but takes the lowest purchase price.
            if (RetriveEigentumsHaus(db).Count() > 0)  { return RetriveEigentumsHaus(db).Select(d => d.Preis).Min().ToString("N0"); }
            return "0";
        }
        public static string ZTextMedian(AnalyseDataBase db)
        {
            // The prices are copied into a List because the Median extension is called on a list;
            // the empty guard keeps an empty list from reaching it.
            if (RetriveEigentumsHaus(db).Count() > 0) { return RetriveEigentumsHaus(db).Select(d => d.Preis).ToList().Median().ToString("N0"); }
            return "0";
        }

        public static string ZTextDurchschnitt(AnalyseDataBase db)
        {
            // "N0" rounds the average to a whole number, so prices 500000 and 500001 give 500000.5
            // before formatting, and 500001.6 would print as "500,002" with comma grouping.
            if (RetriveEigentumsHaus(db).Count() > 0) { return RetriveEigentumsHaus(db).Select(d => d.Preis).Average().ToString("N0"); }
            return "0";
        }

        public static string ZTextMedianM2(AnalyseDataBase db)
        {
            if (RetriveEigentumsHaus(db).Count() > 0)
            {
                // Uses the per-square-metre price instead of the total price; the same empty guard
                // returns "0".
                return RetriveEigentumsHaus(db).Select(d => d.PreisProM2).ToList().Median().ToString("N0");
            }
            return "0";
        }

        /// <summary>
        /// The percentil argument is passed to the Percentil extension unchanged; its expected
        /// scale is not checked here.
        /// </summary>
        public static string ZTextPercentil(AnalyseDataBase db, float percentil)
        {
            if (RetriveEigentumsHaus(db).Count() > 0) { return RetriveEigentumsHaus(db).Select(d => d.Preis).ToList().Percentil(percentil).ToString("N0"); }
            return "0";
        }

        #region GRAFIKEN

        /// <summary>
        /// Plots every kept purchase house against comparison houses filtered by the same rules,
        /// with the axis ranges left on Auto.
        /// </summary>
        public static Chart Scatter_STD(Chart chart1, AnalyseDataBase db)
        {

            var data = RetriveEigentumsHaus(db);
            var vergleichsdaten = RetriveVergleichsHaus(db);

            ChartSettings cs = new ChartSettings()
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = vergleichsdaten.ToList(),
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };
            // ChartAnalyse's return value replaces the parameter, so callers must use the chart
            // this method returns.
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

       
        /// <summary>
        /// Differs from Scatter_STD only in the chart type, which plots price per square metre
        /// instead of total price.
        /// </summary>
        public static Chart Scatter_STD_M2(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveEigentumsHaus(db);
            var vergleichsdaten = RetriveVergleichsHaus(db);

            ChartSettings cs = new ChartSettings()
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_PreisM2_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = vergleichsdaten.ToList(),
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Splits the kept listings into one group per house kind. Because RetriveEigentumsHaus
        /// admits exactly these seven kinds, every kept listing lands in exactly one group. Each
        /// line calls RetriveEigentumsHaus again, and each Where is enumerated twice later: once by
        /// ToList and once by Count.
        /// </summary>
        public static Chart Scatter_NachObjektArtesM2(Chart chart1, AnalyseDataBase db)
        {
            var objekt1 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);
            var objekt2 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Mehrfamilienhaus);
            var objekt3 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Terrassenhaus);
            var objekt4 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Stadthaus);
            var objekt5 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Reihenhaus);
            var objekt6 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus);
            var objekt7 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Bauernhaus);

            var multielementlist = new List<ChartMultiElement>();

            // Each group gets its own point colour and a legend label with its size; 12 matching
            // listings give "HAUS (12)". A kind with no listings still gets an element, labelled
            // with a count of 0.
            var m1 = new ChartMultiElement()
            {
                ColorPoint = Color.Blue,
                
                InseratObjekte =  objekt1.ToList(),
                Description = $"HAUS ({objekt1.Count()})"
            };
            var m2 = new ChartMultiElement()
            {
                ColorPoint = Color.AliceBlue,
                InseratObjekte = objekt2.ToList(),
                Description = $"MFH ({objekt2.Count()})"
            };
            var m3 = new ChartMultiElement()
            {
                ColorPoint = Color.BlueViolet,
                InseratObjekte = objekt3.ToList(),
                Description = $"TERRASSENHAUS ({objekt3.Count()})"
            };
            var m4 = new ChartMultiElement()
            {
                ColorPoint = Color.Aquamarine,
                InseratObjekte = objekt4.ToList(),
                Description = $"STADTHAUS ({objekt4.Count()})"
            };
            var m5 = new ChartMultiElement()
            {
                ColorPoint = Color.CadetBlue,
                InseratObjekte = objekt5.ToList(),
                Description = $"REIHENHAUS ({objekt5.Count()})"
            };
            var m6 = new ChartMultiElement()
            {
                ColorPoint = Color.GreenYellow,
                InseratObjekte = objekt6.ToList(),
                Description = $"DOPPEL EFH ({objekt6.Count()})"
            };
            var m7 = new ChartMultiElement()
            {
                ColorPoint = Color.DarkOliveGreen,
                InseratObjekte = objekt7.ToList(),
                Description = $"BAUERNHAUS ({objekt7.Count()})"
            };
            // The add order fixes the order in which the groups reach ChartAnalyse.
            multielementlist.Add(m1);
            multielementlist.Add(m2);
            multielementlist.Add(m3);
            multielementlist.Add(m4);
            multielementlist.Add(m5);
            multielementlist.Add(m6);
            multielementlist.Add(m7);

            // InseratObjekte is left unset and comparison data is switched off, because all points
            // arrive through MultiElements.
            ChartSettings cs = new ChartSettings()
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProM2,
                ChartRangeSetting = ChartRangeSetting.Auto,
                HasVergleichsObjekte = false,
                HasMultiElements = true,
                MultiElements = multielementlist
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Builds the same seven groups, colours and labels as Scatter_NachObjektArtesPreis's
        /// sibling for price per square metre; only the chart type differs, plotting total price
        /// against area.
        /// </summary>
        public static Chart Scatter_NachObjektArtesPreis(Chart chart1, AnalyseDataBase db)
        {
            var objekt1 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);
            var objekt2 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Mehrfamilienhaus);
            var objekt3 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Terrassenhaus);
            var objekt4 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Stadthaus);
            var objekt5 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Reihenhaus);
            var objekt6 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus);
            var objekt7 = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Bauernhaus);

            var multielementlist = new List<ChartMultiElement>();

            var m1 = new ChartMultiElement()
            {
                ColorPoint = Color.Blue,
                InseratObjekte = objekt1.ToList(),
                Description = $"HAUS ({objekt1.Count()})"
            };
            var m2 = new ChartMultiElement()
            {
                ColorPoint = Color.AliceBlue,
                InseratObjekte = objekt2.ToList(),
                Description = $"MFH ({objekt2.Count()})"
            };
            var m3 = new ChartMultiElement()
            {
                ColorPoint = Color.BlueViolet,
                InseratObjekte = objekt3.ToList(),
                Description = $"TERRASSENHAUS ({objekt3.Count()})"
            };
            var m4 = new ChartMultiElement()
            {
                ColorPoint = Color.Aquamarine,
                InseratObjekte = objekt4.ToList(),
                Description = $"STADTHAUS ({objekt4.Count()})"
            };
            var m5 = new ChartMultiElement()
            {
                ColorPoint = Color.CadetBlue,
                InseratObjekte = objekt5.ToList(),
                Description = $"REIHENHAUS ({objekt5.Count()})"
            };
            var m6 = new ChartMultiElement()
            {
                ColorPoint = Color.GreenYellow,
                InseratObjekte = objekt6.ToList(),
                Description = $"DOPPEL EFH ({objekt6.Count()})"
            };
            var m7 = new ChartMultiElement()
            {
                ColorPoint = Color.DarkOliveGreen,
                InseratObjekte = objekt7.ToList(),
                Description = $"BAUERNHAUS ({objekt7.Count()})"
            };
            // The groups are added in the same order as in the per-square-metre chart, so both
            // charts list the groups alike.
            multielementlist.Add(m1);
            multielementlist.Add(m2);
            multielementlist.Add(m3);
            multielementlist.Add(m4);
            multielementlist.Add(m5);
            multielementlist.Add(m6);
            multielementlist.Add(m7);

            ChartSettings cs = new ChartSettings()
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis,
                ChartRangeSetting = ChartRangeSetting.Auto,
                HasVergleichsObjekte = false,
                HasMultiElements = true,
                MultiElements = multielementlist
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Like Scatter_STD, but both the listings and the comparison listings are narrowed to
        /// ObjektArt.Haus.
        /// </summary>
        public static Chart Scatter_STD_HAUS(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveEigentumsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);

            var vergleichsdaten = RetriveVergleichsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);

            ChartSettings cs = new ChartSettings()
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = vergleichsdaten.ToList(),
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Keeps only Haus listings that have a room count. The X range is not derived from the
        /// data: SetX with ChartRangeSetMaxX = 20 fixes its upper end.
        /// </summary>
        public static Chart Zimmer_STD(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveEigentumsHaus(db).Where(result => result.HasZimmer).Where(result => result.ObjektArtes == ObjektArt.Haus); 
            ChartSettings cs = new ChartSettings()
            {
                Description = "Anzahl Inserate pro Zimmer \n nur für Häuser",
                ChartAnalyseTyp = ChartAnalyseTyp.Balken_X_ZimmerAnzahl_Y_AnzahlInserate,
                ChartRangeSetting = ChartRangeSetting.SetX,
                ChartRangeSetMaxX = 20,
                ColorPoint = Color.FromArgb(65, 140, 240),
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Keeps only Mehrfamilienhaus listings with a room count, and uses the AutoZimmer range
        /// setting instead of a fixed maximum.
        /// </summary>
        public static Chart Zimmer_NurMFH(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveEigentumsHaus(db).Where(result => result.HasZimmer).Where(result => result.ObjektArtes == ObjektArt.Mehrfamilienhaus);
            ChartSettings cs = new ChartSettings()
            {
                Description = "Anzahl Inserate pro MFH",
                ChartAnalyseTyp = ChartAnalyseTyp.Balken_X_ZimmerAnzahl_Y_AnzahlInserate,
                ChartRangeSetting = ChartRangeSetting.AutoZimmer,
                ColorPoint = Color.FromArgb(65, 140, 240),
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Counts listings per room number across all seven house kinds, keeping only entries that
        /// have a room count.
        /// </summary>
        public static Chart Zimmer(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveEigentumsHaus(db).Where(result => result.HasZimmer);
            ChartSettings cs = new ChartSettings()
            {
                Description = "Anzahl Inserate pro Zimmer \n",
                ChartAnalyseTyp = ChartAnalyseTyp.Balken_X_ZimmerAnzahl_Y_AnzahlInserate,
                ChartRangeSetting = ChartRangeSetting.Auto,
                ColorPoint = Color.FromArgb(65, 140, 240),
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Plots total price over time for all kept listings, with the AutoDateTime range setting.
        /// </summary>
        public static Chart Entwicklung_STD_Kaufpreis(Chart chart1,  AnalyseDataBase db)
        {
            var data = RetriveEigentumsHaus(db);
            ChartSettings cs = new ChartSettings()
            {
                Description = "Entwicklung der Preise\n in Preise Total",
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_Preis,
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ColorPoint = Color.FromArgb(65, 140, 240),
                ChartRangeSetting = ChartRangeSetting.AutoDateTime,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// Plots price per square metre over time, using the same listings and range setting as
        /// Entwicklung_STD_Kaufpreis.
        /// </summary>
        public static Chart Entwicklung_STD_M2(Chart chart1,  AnalyseDataBase db)
        {
            var data = RetriveEigentumsHaus(db);

            ChartSettings cs = new ChartSettings()
            {
                Description = "Entwicklung der Preise\n in Preis pro m2",
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2,
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ColorPoint = Color.FromArgb(65, 140, 240),
                ChartRangeSetting = ChartRangeSetting.AutoDateTime,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, cs);
            return chart1;
        }

        /// <summary>
        /// The non-short-circuit | on the bool comparisons evaluates all seven comparisons but
        /// yields the same result as ||. ToList returns a new list on every call, so callers can
        /// add to or remove from it without changing the source list, although the elements
        /// themselves are shared. If RetriveDB returns null, the first Where throws
        /// ArgumentNullException.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveEigentumsHaus(AnalyseDataBase db)
        {
            return RetriveDB(db).Where(result => result.IsKaufen).Where(result => result.HasFlaeche).Where(result => result.ObjektArtPreises == ObjektArtPreis.Kaufpreis).Where(result => 
            result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus |
            result.ObjektArtes == ObjektArt.Haus |
            result.ObjektArtes == ObjektArt.Mehrfamilienhaus |
            result.ObjektArtes == ObjektArt.Stadthaus |
            result.ObjektArtes == ObjektArt.Terrassenhaus |
            result.ObjektArtes == ObjektArt.Reihenhaus |
            result.ObjektArtes == ObjektArt.Bauernhaus).ToList();
        }

        /// <summary>
        /// Applies the same four filters as RetriveEigentumsHaus, but to the comparison source.
        /// Changing the kind list in one method without the other would make listings and
        /// comparisons disagree.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveVergleichsHaus(AnalyseDataBase db)
        {
            return RetriveVergleichsObjekte().Where(result => result.IsKaufen).Where(result => result.HasFlaeche).Where(result => result.ObjektArtPreises == ObjektArtPreis.Kaufpreis).Where
                (result =>
            result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus |
            result.ObjektArtes == ObjektArt.Haus |
            result.ObjektArtes == ObjektArt.Mehrfamilienhaus |
            result.ObjektArtes == ObjektArt.Stadthaus |
            result.ObjektArtes == ObjektArt.Terrassenhaus |
            result.ObjektArtes == ObjektArt.Reihenhaus |
            result.ObjektArtes == ObjektArt.Bauernhaus).ToList();
        }

        /// <summary>
        /// Maps each of the three enum values to its static listing list. Any other value falls
        /// through and returns null.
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
            }
            return null;
        }

        private static List<Analyze_InseratElement> RetriveVergleichsObjekte()
        {
            // The comparison source is the same static list whichever AnalyseDataBase value the
            // caller chose.
            return Analyze_VergleichsobjekteDB.VergleichsObjekte;
        }
        #endregion
    }
}
