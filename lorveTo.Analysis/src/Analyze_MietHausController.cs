/*
 * Computes summary figures and builds charts for rental house listings. Every public method starts
 * from RetriveMietHaus, which picks one listing source by the AnalyseDataBase value and keeps only
 * rental entries that have an area, a monthly or yearly rent price type and one of seven house
 * types. The text methods reduce Preis or PreisProM2 to a formatted string and return "0" when
 * nothing passes. The chart methods fill a ChartSettings object and hand it, with the chart, to
 * Analyze_Charts.ChartAnalyse. Some add reference objects from RetriveVergleichsHaus, and some add
 * one group per house type. The class keeps no fields, so each call filters the current contents
 * of the sources again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using imoReader.Auxiliary;

namespace lorveTo.Analysis
{
    /// <summary>
    /// ModelDaten Miethäuser
    /// </summary>
    public static class Analyze_MietHausController
    {
        /// <summary>
        /// Counts the filtered listings and needs no empty guard, because Count on an empty list
        /// returns 0. "N0" adds group separators, so 1234 listings show as "1,234" under en-US.
        /// </summary>
        public static string ZTextAnzahlMietHaeuser(AnalyseDataBase db)
        {
            return RetriveMietHaus(db).Count().ToString("N0");
        }

        /// <summary>
        /// Highest Preis among the filtered listings. Listings priced with MietpreisProMonat and
        /// with MietpreisProJahr both pass the filter, so the maximum is taken over Preis as stored
        /// for both kinds.
        /// </summary>
        public static string ZTextMax(AnalyseDataBase db)
        {
            // The Any guard keeps the aggregate from running on an empty sequence, where Max, Min
            // or Average over non-nullable numbers would throw InvalidOperationException. The
            // method returns "0" instead.
            if (RetriveMietHaus(db).Any() == true)
            {
                // The list is built a second time here, after the Any check, so the filter runs
                // twice per call.
                // "N0" rounds to a whole number and adds the current culture's group separator,
                // for example 12345.6 becomes "12,346" under en-US.
                return RetriveMietHaus(db)
                    .Select(result => result.Preis)
                    .Max().ToString("N0");
            }
            // Returned as a literal rather than formatted, so the empty result reads the same in
            // every culture.
            return "0";
        }

        /// <summary>
        /// Lowest Preis, using the same guard-then-rebuild pattern as ZTextMax, so it also reads
        /// the sources twice when listings exist.
        /// </summary>
        public static string ZTextMin(AnalyseDataBase db)
        {
            if (RetriveMietHaus(db).Any() == true)
            {
                return RetriveMietHaus(db)
                    .Select(result => result.Preis)
                    .Min().ToString("N0");
            }
            return "0";
        }

        /// <summary>
        /// Median is not a System.Linq operator; it is an extension brought in by the imported
        /// namespaces. The empty check runs first, so Median only receives at least one value.
        /// </summary>
        public static string ZTextMedian(AnalyseDataBase db)
        {
            if (RetriveMietHaus(db).Any() == true)
            {
                return RetriveMietHaus(db)
                    .Select(result => result.Preis)
                    .Median().ToString("N0");
            }
            return "0";
        }

        /// <summary>
        /// Average returns the arithmetic mean, and "N0" then rounds it. For example, prices 1000,
        /// 1500 and 2200 average to 1566.67 and show as "1,567" under en-US.
        /// </summary>
        public static string ZTextDurchschnitt(AnalyseDataBase db)
        {
            if (RetriveMietHaus(db).Any() == true)
            {
                return RetriveMietHaus(db)
                    .Select(result => result.Preis)
                    .Average().ToString("N0");
            }
            return "0";
        }

        /// <summary>
        /// Uses the same guard as the price statistics, but takes the median over PreisProM2. For
        /// example, values 12.4, 15.0 and 19.8 give the middle value 15.0, shown as "15".
        /// </summary>
        public static string ZTextMedianM2(AnalyseDataBase db)
        {
            if (RetriveMietHaus(db).Any() == true)
            {
                return RetriveMietHaus(db)
                    .Select(result => result.PreisProM2)
                    .Median().ToString("N0");
            }
            return "0";
        }

        /// <summary>
        /// The percentil argument is passed unchanged to the Percentil extension, which defines its
        /// expected scale. Only the empty case is handled here, by returning "0".
        /// </summary>
        public static string ZTextPercentil(AnalyseDataBase db, float percentil)
        {
            if (RetriveMietHaus(db).Any() == true)
            {
                return RetriveMietHaus(db)
                    .Select(result => result.Preis)
                    .Percentil(percentil).ToString("N0");
            }
            return "0";
        }

        /// <summary>
        /// Plots area against price for the filtered listings and, with HasVergleichsObjekte set,
        /// the filtered reference objects. It passes SetXY with fixed upper values of 30000 for Y
        /// and 400 for X, while Scatter_STD_HAUS passes Auto instead.
        /// </summary>
        public static Chart Scatter_STD(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db);
            var vergleichsdaten = RetriveVergleichsHaus(db);
            // Both lists are materialized with ToList, so the settings object holds lists built
            // during this call, independent of later changes to the sources.
            var ChartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = vergleichsdaten.ToList(),
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ChartRangeSetting = ChartRangeSetting.SetXY,
                ChartRangeSetMaxY = 30000,
                ChartRangeSetMaxX = 400,
            };
            // ChartAnalyse returns a Chart that is assigned back to chart1 and handed to the
            // caller, so callers should use the return value rather than rely on the argument.
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Matches Scatter_STD in data and X cap. The chart type puts price per square metre on Y,
        /// and the Y value passed is 3000 instead of 30000.
        /// </summary>
        public static Chart Scatter_STD_M2(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db);
            var vergleichsdaten = RetriveVergleichsHaus(db);
            var ChartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_PreisM2_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = vergleichsdaten.ToList(),
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ChartRangeSetting = ChartRangeSetting.SetXY,
                ChartRangeSetMaxY = 3000,
                ChartRangeSetMaxX = 400,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Splits the filtered listings into seven groups, one per house type. RetriveMietHaus
        /// already keeps exactly these seven types, so each listing falls into one group and the
        /// counts add up to ZTextAnzahlMietHaeuser. For example, 40 Haus and 12 MFH listings and
        /// nothing else give the legends "HAUS (40)" and "MFH (12)", and the five other groups are
        /// labelled with (0).
        /// </summary>
        public static Chart Scatter_NachObjektArtesM2(Chart chart1, AnalyseDataBase db)
        {
            // Each of these lines calls RetriveMietHaus again, so the source is filtered seven
            // times. Each Where is also enumerated twice below, once by ToList and once by Count
            // in the description.
            var HAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);
            var MFH = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Mehrfamilienhaus);
            var TERRASSENHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Terrassenhaus);
            var STADTHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Stadthaus);
            var REIHENHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Reihenhaus);
            var DOPPELEFH = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus);
            var BAUERNHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Bauernhaus);
            var ChartMultiElements = new List<ChartMultiElement>();
            var Element_1 = new ChartMultiElement
            {
                ColorPoint = Color.Blue,
                InseratObjekte = HAUS.ToList(),
                Description = $"HAUS ({HAUS.Count()})",
            };
            var Element_2 = new ChartMultiElement
            {
                ColorPoint = Color.AliceBlue,
                InseratObjekte = MFH.ToList(),
                Description = $"MFH ({MFH.Count()})",
            };
            var Element_3 = new ChartMultiElement
            {
                ColorPoint = Color.BlueViolet,
                InseratObjekte = TERRASSENHAUS.ToList(),
                Description = $"TERRASSENHAUS ({TERRASSENHAUS.Count()})",
            };
            var Element_4 = new ChartMultiElement
            {
                ColorPoint = Color.Aquamarine,
                InseratObjekte = STADTHAUS.ToList(),
                Description = $"STADTHAUS ({STADTHAUS.Count()})"
            };
            var Element_5 = new ChartMultiElement
            {
                ColorPoint = Color.CadetBlue,
                InseratObjekte = REIHENHAUS.ToList(),
                Description = $"REIHENHAUS ({REIHENHAUS.Count()})"
            };
            var Element_6 = new ChartMultiElement
            {
                ColorPoint = Color.GreenYellow,
                InseratObjekte = DOPPELEFH.ToList(),
                Description = $"DOPPEL EFH ({DOPPELEFH.Count()})"
            };
            var Element_7 = new ChartMultiElement
            {
                ColorPoint = Color.DarkOliveGreen,
                InseratObjekte = BAUERNHAUS.ToList(),
                Description = $"BAUERNHAUS ({BAUERNHAUS.Count()})"
            };
            ChartMultiElements.Add(Element_1);
            ChartMultiElements.Add(Element_2);
            ChartMultiElements.Add(Element_3);
            ChartMultiElements.Add(Element_4);
            ChartMultiElements.Add(Element_5);
            ChartMultiElements.Add(Element_6);
            ChartMultiElements.Add(Element_7);
            // With HasMultiElements set, each group carries its own color and list, so the
            // settings' own InseratObjekte and ColorPoint stay unset. No reference objects are
            // drawn.
            var ChartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProM2,
                ChartRangeSetting = ChartRangeSetting.Auto,
                HasVergleichsObjekte = false,
                HasMultiElements = true,
                MultiElements = ChartMultiElements,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Uses the same grouping, colors and labels as Scatter_NachObjektArtesM2. Only the chart
        /// type differs, plotting price instead of price per square metre against area.
        /// </summary>
        public static Chart Scatter_NachObjektArtesPreis(Chart chart1, AnalyseDataBase db)
        {
            var HAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);
            var MFH = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Mehrfamilienhaus);
            var TERRASSENHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Terrassenhaus);
            var STADTHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Stadthaus);
            var REIHENHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Reihenhaus);
            var DOPPELEFH = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus);
            var BAUERNHAUS = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Bauernhaus);
            var ChartMultiElements = new List<ChartMultiElement>();
            var Element_1 = new ChartMultiElement
            {
                ColorPoint = Color.Blue,
                InseratObjekte = HAUS.ToList(),
                Description = $"HAUS ({HAUS.Count()})",
            };
            var Element_2 = new ChartMultiElement
            {
                ColorPoint = Color.AliceBlue,
                InseratObjekte = MFH.ToList(),
                Description = $"MFH ({MFH.Count()})",
            };
            var Element_3 = new ChartMultiElement
            {
                ColorPoint = Color.BlueViolet,
                InseratObjekte = TERRASSENHAUS.ToList(),
                Description = $"TERRASSENHAUS ({TERRASSENHAUS.Count()})",
            };
            var Element_4 = new ChartMultiElement
            {
                ColorPoint = Color.Aquamarine,
                InseratObjekte = STADTHAUS.ToList(),
                Description = $"STADTHAUS ({STADTHAUS.Count()})"
            };
            var Element_5 = new ChartMultiElement
            {
                ColorPoint = Color.CadetBlue,
                InseratObjekte = REIHENHAUS.ToList(),
                Description = $"REIHENHAUS ({REIHENHAUS.Count()})"
            };
            var Element_6 = new ChartMultiElement
            {
                ColorPoint = Color.GreenYellow,
                InseratObjekte = DOPPELEFH.ToList(),
                Description = $"DOPPEL EFH ({DOPPELEFH.Count()})"
            };
            var Element_7 = new ChartMultiElement
            {
                ColorPoint = Color.DarkOliveGreen,
                InseratObjekte = BAUERNHAUS.ToList(),
                Description = $"BAUERNHAUS ({BAUERNHAUS.Count()})"
            };
            ChartMultiElements.Add(Element_1);
            ChartMultiElements.Add(Element_2);
            ChartMultiElements.Add(Element_3);
            ChartMultiElements.Add(Element_4);
            ChartMultiElements.Add(Element_5);
            ChartMultiElements.Add(Element_6);
            ChartMultiElements.Add(Element_7);
            var ChartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis,
                ChartRangeSetting = ChartRangeSetting.Auto,
                HasVergleichsObjekte = false,
                HasMultiElements = true,
                MultiElements = ChartMultiElements,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Restricts both the listings and the reference objects to ObjektArt.Haus before plotting.
        /// It uses Auto ranging rather than the fixed caps passed by Scatter_STD.
        /// </summary>
        public static Chart Scatter_STD_HAUS(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);
            var vergleichsdaten = RetriveVergleichsHaus(db).Where(result => result.ObjektArtes == ObjektArt.Haus);
            var ChartSettings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = vergleichsdaten.ToList(),
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Listings per room count, limited to Haus listings that state a room count. Listings
        /// without HasZimmer are dropped, so the bars can add up to fewer than
        /// ZTextAnzahlMietHaeuser.
        /// </summary>
        public static Chart Zimmer_STD(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db)
                .Where(result => result.HasZimmer)
                .Where(result => result.ObjektArtes == ObjektArt.Haus);
            // SetX with ChartRangeSetMaxX 20 passes a fixed X value of 20 rooms, and no Y value is
            // given. The newline in Description splits the title over two lines.
            var ChartSettings = new ChartSettings
            {
                Description = $"Anzahl Inserate pro Zimmer \n nur für Häuser",
                ChartAnalyseTyp = ChartAnalyseTyp.Balken_X_ZimmerAnzahl_Y_AnzahlInserate,
                ChartRangeSetting = ChartRangeSetting.SetX,
                ChartRangeSetMaxX = 20,
                ColorPoint = Color.FromArgb(65, 140, 240),
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Uses the same Haus-only, room-count filter as Zimmer_STD, but with AutoZimmer ranging in
        /// place of the fixed 20-room X value.
        /// </summary>
        public static Chart Zimmer_NurHaus(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db)
                .Where(result => result.HasZimmer)
                .Where(result => result.ObjektArtes == ObjektArt.Haus);
            var ChartSettings = new ChartSettings
            {
                Description = $"Anzahl Inserate pro MFH",
                ChartAnalyseTyp = ChartAnalyseTyp.Balken_X_ZimmerAnzahl_Y_AnzahlInserate,
                ChartRangeSetting = ChartRangeSetting.AutoZimmer,
                ColorPoint = Color.FromArgb(65, 140, 240),
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Keeps every one of the seven house types that states a room count. Its bars therefore
        /// count MFH, Reihenhaus and the other types together with Haus.
        /// </summary>
        public static Chart Zimmer(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db)
                .Where(result => result.HasZimmer);
            var ChartSettings = new ChartSettings
            {
                Description = $"Anzahl Inserate pro Zimmer \n",
                ChartAnalyseTyp = ChartAnalyseTyp.Balken_X_ZimmerAnzahl_Y_AnzahlInserate,
                ChartRangeSetting = ChartRangeSetting.Auto,
                ColorPoint = Color.FromArgb(65, 140, 240),
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Plots the full filtered set over time with AutoDateTime ranging. That set includes
        /// listings priced per year as well as per month, and the chart type selects the per-month
        /// price axis.
        /// </summary>
        public static Chart Entwicklung_STD_Mietpreis(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db);
            var ChartSettings = new ChartSettings
            {
                Description = "Entwicklung der Preise\n in Preise pro Monat",
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_PreisProMonat,
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ColorPoint = Color.FromArgb(65, 140, 240),
                ChartRangeSetting = ChartRangeSetting.AutoDateTime,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        /// <summary>
        /// Uses the same listings, color and ranging as Entwicklung_STD_Mietpreis. Only the chart
        /// type and description change, to price per square metre per year.
        /// </summary>
        public static Chart Entwicklung_STD_M2(Chart chart1, AnalyseDataBase db)
        {
            var data = RetriveMietHaus(db);
            var ChartSettings = new ChartSettings
            {
                Description = "Entwicklung der Preise\n in Preis pro m2 pro Jahr",
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2ProJahr,
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data.ToList(),
                ColorPoint = Color.FromArgb(65, 140, 240),
                ChartRangeSetting = ChartRangeSetting.AutoDateTime,
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, ChartSettings);
            return chart1;
        }

        #region Daten

        /// <summary>
        /// Applies four filters in sequence: rental, has an area, a monthly or yearly rent price
        /// type, and one of seven house types. A listing must pass all four, so a rented Haus
        /// without an area, or one with another price type, is dropped. The conditions are joined
        /// with |, which on bools evaluates every comparison but yields the same result as ||.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveMietHaus(AnalyseDataBase db)
        {
            var results = RetriveDB(db)
                .Where(result => result.IsMiete)
                .Where(result => result.HasFlaeche)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.MietpreisProMonat | result.ObjektArtPreises == ObjektArtPreis.MietpreisProJahr)
                .Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus | result.ObjektArtes == ObjektArt.Haus | result.ObjektArtes == ObjektArt.Mehrfamilienhaus | result.ObjektArtes == ObjektArt.Stadthaus | result.ObjektArtes == ObjektArt.Terrassenhaus | result.ObjektArtes == ObjektArt.Reihenhaus | result.ObjektArtes == ObjektArt.Bauernhaus);
            // ToList builds a new list on each call, so callers can enumerate the result
            // repeatedly without running the filters again.
            return results.ToList();
        }

        /// <summary>
        /// The reference objects come from one shared list that does not depend on the chosen
        /// database. They get the same filters as the listings.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveVergleichsHaus(AnalyseDataBase db)
        {
            // Repeats the four filters of RetriveMietHaus, so a change to one filter chain has to
            // be made in both to keep listings and reference objects comparable.
            var results = RetriveVergleichsObjekte()
                .Where(result => result.IsMiete)
                .Where(result => result.HasFlaeche)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.MietpreisProMonat | result.ObjektArtPreises == ObjektArtPreis.MietpreisProJahr)
                .Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus | result.ObjektArtes == ObjektArt.Haus | result.ObjektArtes == ObjektArt.Mehrfamilienhaus | result.ObjektArtes == ObjektArt.Stadthaus | result.ObjektArtes == ObjektArt.Terrassenhaus | result.ObjektArtes == ObjektArt.Reihenhaus | result.ObjektArtes == ObjektArt.Bauernhaus);
            return results.ToList();
        }

        private static List<Analyze_InseratElement> RetriveDB(AnalyseDataBase db)
        {
            // Maps each AnalyseDataBase value to one static listing source: gemeinde, ortschaft or
            // region.
            switch (db)
            {
                case AnalyseDataBase.gemeinde:
                   return Analyze_GemeindeDB.GemeindeInserats;

                case AnalyseDataBase.ortschaft:
                    return Analyze_OrtschaftDB.OrtschaftInserats;

                case AnalyseDataBase.region:
                    return Analyze_RegionDB.RegionInserats;

                // Any other value returns null. The first Where in RetriveMietHaus then throws
                // ArgumentNullException, so every public method in this class fails for such a
                // value.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the single reference list that every database choice shares.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveVergleichsObjekte() => Analyze_VergleichsobjekteDB.VergleichsObjekte;

        #endregion
    }
}
