/*
 * Computes summary figures and charts for building-land purchase listings. Every public method
 * calls RetriveBauland, which uses RetriveDB to pick one of three shared listing lists by the
 * AnalyseDataBase value. It keeps only entries that are for purchase, have an area, carry a
 * purchase price and are of kind Bauland. The ZText methods reduce that filtered list to one
 * number formatted as text. The Scatter and Entwicklung methods put the list into a ChartSettings
 * object and hand it to Analyze_Charts.ChartAnalyse, and the scatter charts also add comparison
 * objects filtered by the same four rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using imoReader.Auxiliary;


namespace lorveTo.Analysis
{
    public static class Analyze_BaulandController
    {
        /// <summary>
        /// Counts the filtered listings; "N0" adds group separators and no decimals in the current
        /// culture, so 12345 becomes "12,345" under an English culture.
        /// </summary>
        public static string ZTextAnzahlInserate(AnalyseDataBase db)
        {
            return RetriveBauland(db).Count().ToString("N0");
        }

        /// <summary>
        /// Highest total price. Each ZText method builds the filtered list twice, once for the Any
        /// check and once for the aggregate. The check keeps Max, Min and Average from running on
        /// an empty list and returns the text "0" instead.
        /// </summary>
        public static string ZTextMax(AnalyseDataBase db)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.Preis).Max().ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Averages the price per square metre, not the total price; "N0" rounds the result, so an
        /// average of 812.6 shows as "813".
        /// </summary>
        public static string ZTextDurchschnitts(AnalyseDataBase db)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.PreisProM2).Average().ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Lowest total price, or "0" when no listing passes the filter.
        /// </summary>
        public static string ZTextMin(AnalyseDataBase db)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.Preis).Min().ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Highest price per square metre among the filtered listings.
        /// </summary>
        public static string ZTextMaxM2(AnalyseDataBase db)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.PreisProM2).Max().ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        public static string ZTextMinM2(AnalyseDataBase db)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.PreisProM2).Min().ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Smallest area among the filtered listings.
        /// </summary>
        public static string ZTextMinGroesse(AnalyseDataBase db)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.Flaeche).Min().ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        public static string ZTextMaxGroesse(AnalyseDataBase db)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.Flaeche).Max().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// Passes percentil unchanged to the Percentil extension over total prices; only the empty
        /// case is handled here.
        /// </summary>
        public static string ZTextPercentil(AnalyseDataBase db, float percentil)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.Preis).Percentil(percentil).ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// Per-square-metre counterpart of ZTextPercentil.
        /// </summary>
        public static string ZTextPercentilM2(AnalyseDataBase db, float percentil)
        {
            if (RetriveBauland(db).Any())
            {
                return RetriveBauland(db).Select(d => d.PreisProM2).Percentil(percentil).ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Scatter of area against total price, with the filtered comparison objects as a second
        /// data set and an automatic axis range; the chart returned is whatever ChartAnalyse
        /// returns for chart1.
        /// </summary>
        public static Chart Scatter_STD(Chart chart1, AnalyseDataBase db)
        {
            var data_Reg_Komplett = RetriveBauland(db);
            var data_VO = RetriveVergleichsBauland(db);
            ChartSettings settings;
            settings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = data_VO.ToList(),
                HasMultiElements = false,
                InseratObjekte = data_Reg_Komplett.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto
            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }
        /// <summary>
        /// Same as Scatter_STD but with price per square metre on the Y axis.
        /// </summary>
        public static Chart Scatter_STD_M2(Chart chart1, AnalyseDataBase db)
        {
            var data_Reg_Komplett = RetriveBauland(db);
            var data_VO = RetriveVergleichsBauland(db);
            ChartSettings settings;
            settings = new ChartSettings
            {
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_PreisM2_VerlaufsFarbe,
                HasVergleichsObjekte = true,
                VergleichsObjekte = data_VO.ToList(),
                HasMultiElements = false,
                InseratObjekte = data_Reg_Komplett.ToList(),
                ChartRangeSetting = ChartRangeSetting.Auto

            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }

        /// <summary>
        /// Total prices over the listing dates, without comparison objects, in one fixed point
        /// colour and with a date-time axis range; the \n splits the description over two lines.
        /// </summary>
        public static Chart Entwicklung_STD(Chart chart1, AnalyseDataBase db)
        {
            var data_Reg_Komplett = RetriveBauland(db);
            ChartSettings settings;
            settings = new ChartSettings
            {
                Description = "Entwicklung der Baulandpreise\n in Total Preise",
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_Preis,
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data_Reg_Komplett.ToList(),
                ColorPoint = Color.FromArgb(65, 140, 240),
                ChartRangeSetting = ChartRangeSetting.AutoDateTime,

            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }
        /// <summary>
        /// Per-square-metre variant of Entwicklung_STD with the same colour and range settings.
        /// </summary>
        public static Chart Entwicklung_STD_M2(Chart chart1, AnalyseDataBase db)
        {
            var data_Reg_Komplett = RetriveBauland(db);
            ChartSettings settings;
            settings = new ChartSettings
            {
                Description = "Entwicklung der Baulandpreise\n in Preise pro m2",
                ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2,
                HasVergleichsObjekte = false,
                HasMultiElements = false,
                InseratObjekte = data_Reg_Komplett.ToList(),
                ColorPoint = Color.FromArgb(65, 140, 240),
                ChartRangeSetting = ChartRangeSetting.AutoDateTime,

            };
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }





        /// <summary>
        /// All four conditions must hold for a listing to count. ToList materialises the result, so
        /// every call filters the whole source list again.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveBauland(AnalyseDataBase db)
        {
            return RetriveDB(db)
                .Where(result => result.IsKaufen == true)
                .Where(result => result.HasFlaeche == true)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.Kaufpreis)
                .Where(result => result.ObjektArtes == ObjektArt.Bauland)
                .ToList();
        }
        /// <summary>
        /// Applies the same four rules to the shared comparison list, so comparison points are of
        /// the same kind as the listings shown.
        /// </summary>
        private static List<Analyze_InseratElement> RetriveVergleichsBauland(AnalyseDataBase db)
        {
            return RetriveVergleichsObjekte()
                .Where(result => result.IsKaufen == true)
                .Where(result => result.HasFlaeche == true)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.Kaufpreis)
                .Where(result => result.ObjektArtes == ObjektArt.Bauland)
                .ToList();
        }

        /// <summary>
        /// Maps the database choice to one of three static lists and returns that list itself; any
        /// other value returns null.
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

        private static List<Analyze_InseratElement> RetriveVergleichsObjekte()
        {
            return Analyze_VergleichsobjekteDB.VergleichsObjekte;
        }
    }
}
