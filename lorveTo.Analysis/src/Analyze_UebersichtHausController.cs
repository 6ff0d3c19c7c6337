/*
 * Turns the shared listing data in Analyze_HausDB into display strings and charts for an overview
 * screen. Two lists feed it: single listings (HausInserats) and grouped multi elements
 * (MultiElements). The ZText methods re-read the lists on every call, filter by rent or purchase,
 * and format numbers with "N0". Guards make most of them return "0" or "" on empty data. The chart
 * methods filter multi elements, build a ChartSettings, and pass both the chart and the settings
 * to Analyze_Charts.ChartAnalyse. They then return the chart it gives back. Gen0 and Gen1 run a
 * multi element processor over all listings.
 */
using imoReader.Auxiliary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace lorveTo.Analysis
{
    /// <summary>
    /// Holds no state of its own; every result reflects the current contents of Analyze_HausDB at
    /// the time of the call.
    /// </summary>
    public static class Analyze_UebersichtHausController
    {
       /* Title */
       //----------------------------------
       public static string ZTextTitle()
        {
            // The Any check is needed because FirstOrDefault on an empty list yields null, and
            // reading HausAdresse would then throw. The title takes the address and locality from
            // the first listing only.
            if (RetriveDB().Any())
            {
                Analyze_InseratElement element = RetriveDB().FirstOrDefault();
                return element.HausAdresse + " in " + element.Ortschaft;
            }
            else
            {
                return "";
            }
        }  
        //----------------------------------

        /* Anzahl */
        //----------------------------------
        public static string ZTextAnzahlInserate()
        {
            // "N0" adds the current culture's group separators and no decimals. Under an English
            // culture, a count of 1234 becomes "1,234".
            return RetriveDB().Count().ToString("N0");
        }
        public static string ZTextAnzahlKaufen()
        {
            // The rent and purchase counts filter independently. A listing flagged both ways is
            // counted in both, so the two counts need not add up to the total.
            return RetriveDB().Where(x => x.IsKaufen).Count().ToString("N0");
        }
        public static string ZTextAnzahlMieten()
        {
            return RetriveDB().Where(x => x.IsMiete).Count().ToString("N0");
        }
        /// <summary>
        /// Counts grouped multi elements rather than single listings, so it can be lower than
        /// ZTextAnzahlMieten.
        /// </summary>
        public static string ZTextAnzahlMietenMulti()
        {
            return RetriveMultiDB().Where(x => x.IsMiete).Count().ToString("N0");

        }
        /// <summary>
        /// Counts grouped multi elements flagged IsKaufen, so several listings in one group count
        /// once.
        /// </summary>
        public static string ZTextAnzahlKaufenMulti()
        {
            return RetriveMultiDB().Where(x => x.IsKaufen).Count().ToString("N0");

        }
        //----------------------------------

        /* Preise */
        //----------------------------------
        /*MIETEN*/
        public static string ZTextMaxMieteMonat()
        {
            // The guard avoids calling Max on an empty sequence. RetriveMietWohnungen builds a new
            // filtered list each time, so the filter runs once for Any and again for the value.
            if (RetriveMietWohnungen().Any())
            {
                return RetriveMietWohnungen().Select(d => d.PreisProMonat).Max().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMinMieteMonat()
        {
            if (RetriveMietWohnungen().Any())
            {
                // Same pattern as the maximum, with the smallest monthly price; with no rental
                // listings the method returns "0".
                return RetriveMietWohnungen().Select(d => d.PreisProMonat).Min().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMaxMieteJahr()
        {
            if (RetriveMietWohnungen().Any())
            {
                // "N0" shows no decimals, so a fractional yearly price per square metre is rounded
                // for display.
                return RetriveMietWohnungen().Select(d => d.PreisProM2ProJahr).Max().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMinMieteJahr()
        {
            if (RetriveMietWohnungen().Any())
            {
                return RetriveMietWohnungen().Select(d => d.PreisProM2ProJahr).Min().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMedianMieteJahr()
        {
            if (RetriveMietWohnungen().Any())
            {
                // The Any guard means Median is only called on a non-empty sequence of yearly
                // prices per square metre.
                return RetriveMietWohnungen().Select(d => d.PreisProM2ProJahr).Median().ToString("N0");
            }
            else
            {
                return "0";
            }
        }

        /* KAUFEN */
        public static string ZTextMaxKaufen()
        {
            if (RetriveEigentum().Any())
            {
                // Purchase figures use RetriveEigentum, which filters IsKaufen afresh on each
                // call, just as the rental methods filter IsMiete.
                return RetriveEigentum().Select(d => d.Preis).Max().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMinKaufen()
        {
            if (RetriveEigentum().Any())
            {
                return RetriveEigentum().Select(d => d.Preis).Min().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMaxKaufenM2()
        {
            if (RetriveEigentum().Any())
            {
                // Uses the price per square metre rather than the total price; the empty case
                // again returns "0".
                return RetriveEigentum().Select(d => d.PreisProM2).Max().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMinKaufenM2()
        {
            if (RetriveEigentum().Any())
            {
                return RetriveEigentum().Select(d => d.PreisProM2).Min().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        public static string ZTextMedianKaufenM2()
        {
            if (RetriveEigentum().Any())
            {
                // Median of purchase prices per square metre, reached only when at least one
                // purchase listing exists.
                return RetriveEigentum().Select(d => d.PreisProM2).Median().ToString("N0");
            }
            else
            {
                return "0";
            }
        }
        //----------------------------------

        //ZeitRaum
        //----------------------------------
        public static string ZTextErsterInserat()
        {
           // Ascending order gives the oldest date; with no listings FirstOrDefault yields
           // DateTime.MinValue, shown as "01.01.0001".
           return RetriveDB().OrderBy(result => result.DateTime).Select(result => result.DateTime).FirstOrDefault().ToString("dd.MM.yyyy");
            
        }
        public static string ZTextLetztesInserat()
        {
            // Descending order gives the newest date; an empty store also prints "01.01.0001".
            return RetriveDB().OrderByDescending(result => result.DateTime).Select(result => result.DateTime).FirstOrDefault().ToString("dd.MM.yyyy");

        }
        //----------------------------------

        //ANALYSE
        //----------------------------------
        //----------------------------------
        public static void Gen0()
        {
           // Gives the processor every single listing and runs it in gen0 mode. Nothing is
           // returned, so any result comes from what Process does.
           Analyse_MultiElementProcessor analyse_MultiElementProcessor = new Analyse_MultiElementProcessor(RetriveDB());
            analyse_MultiElementProcessor.Process(MultiElementProcessorGEN.gen0);
        }
        public static void Gen1()
        {
            Analyse_MultiElementProcessor analyse_MultiElementProcessor = new Analyse_MultiElementProcessor(RetriveDB());
            // Same as Gen0, but with the gen1 mode of the processor.
            analyse_MultiElementProcessor.Process(MultiElementProcessorGEN.gen1);
        }

        //----------------------------------

        //KUCHEN - MIETEN_KAUFEN
        //----------------------------------
        public static Chart KuchenMieten(Chart chart1)
        {

            // Takes one ElementStd per rental group, so the pie counts groups rather than
            // individual listings.
            var miethaus = RetriveMultiDB().Where(result => result.IsMiete).Select(result => result.ElementStd);
            ChartSettings settings = new ChartSettings();
            settings.ChartAnalyseTyp = ChartAnalyseTyp.Kuchen;
            settings.InseratObjekte = miethaus.ToList();
            settings.Description = "ANZAHL OBJEKTARTEN";
            settings.ChartRangeSetting = ChartRangeSetting.Auto;
            // ChartAnalyse returns a chart that is assigned back and returned. Callers should use
            // the returned chart.
            chart1 = Analyze_Charts.ChartAnalyse(chart1,settings);
            return chart1;
        }

        public static Chart ScatterSTDMieten(Chart chart1)
        {
            // Keeps only rental groups that have both an area and a floor. They are ordered by
            // floor, highest first, so series are added in that order.
            var miethaus = RetriveMultiDB().Where(result => result.IsMiete).Where(result => result.HasFlaeche).Where(result => result.HasGeschoss).OrderByDescending(result => result.Geschoss);
            
            
            // A new unseeded Random is created on each call, so the series colors change between
            // calls. Two groups can also receive similar colors.
            Random rnd = new Random();
            List<ChartMultiElement> charts = new List<ChartMultiElement>();

            foreach (var item in miethaus)
            {
                System.Drawing.Color color = System.Drawing.Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
                // Each group becomes one series with lines. For floor 2, area 85 and four listings
                // in the group, the label reads "2, 85m2 (4)".
                ChartMultiElement multi = new ChartMultiElement()
                {
                    ColorPoint = color,
                    InseratObjekte = item.Elements.ToList(),
                    Description = string.Format("{0}, {1}m2 ({2})", item.ElementStd.Geschoss, item.ElementStd.Flaeche, item.Elements.Count()),
                    Lines = true
                };
                charts.Add(multi);
            }
            ChartSettings settings = new ChartSettings();
            settings.ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProMonat;
            settings.ChartRangeSetting = ChartRangeSetting.AutoMietwohnung;
            // No InseratObjekte list is set. The points come only from MultiElements, and
            // comparison objects are turned off.
            settings.HasVergleichsObjekte = false;
            settings.HasMultiElements = true;
            settings.MultiElements = charts;
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }

        public static Chart KuchenKaufen(Chart chart1)
        {

            // Mirrors KuchenMieten for purchase groups, again one representative element per
            // group.
            var eigentum = RetriveMultiDB().Where(result => result.IsKaufen).Select(result => result.ElementStd);
            ChartSettings settings = new ChartSettings();
            settings.ChartAnalyseTyp = ChartAnalyseTyp.Kuchen;
            settings.InseratObjekte = eigentum.ToList();
            settings.Description = "ANZAHL OBJEKTARTEN";
            settings.ChartRangeSetting = ChartRangeSetting.Auto;
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }

        public static Chart ScatterSTDKaufen(Chart chart1)
        {
            // Same filter and floor ordering as ScatterSTDMieten, but for purchase groups.
            var eigentum = RetriveMultiDB().Where(result => result.IsKaufen).Where(result => result.HasFlaeche).Where(result => result.HasGeschoss).OrderByDescending(result => result.Geschoss);
           
            Random rnd = new Random();
            List<ChartMultiElement> charts = new List<ChartMultiElement>();

            foreach (var item in eigentum)
            {
                System.Drawing.Color color = System.Drawing.Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
                ChartMultiElement multi = new ChartMultiElement()
                {
                    ColorPoint = color,
                    InseratObjekte = item.Elements.ToList(),
                    Description = string.Format("{0}, {1}m2 ({2})", item.ElementStd.Geschoss, item.ElementStd.Flaeche,item.Elements.Count()),
                    Lines = true
                };
                charts.Add(multi);
            }
            ChartSettings settings = new ChartSettings();
            // Plots the total price over area instead of the monthly price, with a range setting
            // for owned flats.
            settings.ChartAnalyseTyp = ChartAnalyseTyp.Point_X_Flaeche_Y_Preis;
            settings.ChartRangeSetting = ChartRangeSetting.AutoEigentumsWohnung;
            settings.HasVergleichsObjekte = false;
            settings.HasMultiElements = true;
            settings.MultiElements = charts;
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }

        public static Chart EntwicklungKaufen(Chart chart1)
        {

            // Unlike the scatter charts, this does not require a floor and does not sort. Groups
            // without a floor are included, and their label shows whatever ElementStd.Geschoss
            // holds.
            var eigentum = RetriveMultiDB().Where(result => result.IsKaufen).Where(result => result.HasFlaeche);
            
            Random rnd = new Random();
            List<ChartMultiElement> charts = new List<ChartMultiElement>();

            foreach (var item in eigentum)
            {
                System.Drawing.Color color = System.Drawing.Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
                ChartMultiElement multi = new ChartMultiElement()
                {
                    ColorPoint = color,
                    InseratObjekte = item.Elements.ToList(),
                    Description = string.Format("{0}, {1}m2 ({2})", item.ElementStd.Geschoss, item.ElementStd.Flaeche, item.Elements.Count()),
                    Lines = true
                };
                charts.Add(multi);
            }
            ChartSettings settings = new ChartSettings();
            settings.Description = "";
            // The x axis is the listing date with AutoDateTime range, and labels are shown, so
            // each group's price can be followed over time.
            settings.ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_Preis;
            settings.HasMultiElements = true;
            settings.HasVergleichsObjekte = false;
            settings.MultiElements = charts;
            settings.ChartRangeSetting = ChartRangeSetting.AutoDateTime;
            settings.ShowLabel = true;
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }

        public static Chart EntwicklungMieten(Chart chart1)
        {
            // Mirrors EntwicklungKaufen for rental groups: same settings, same labels, and no
            // floor filter.
            var miethaus = RetriveMultiDB().Where(result => result.IsMiete).Where(result => result.HasFlaeche);
           
            Random rnd = new Random();
            List<ChartMultiElement> charts = new List<ChartMultiElement>();

            foreach (var item in miethaus)
            {
                System.Drawing.Color color = System.Drawing.Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
                ChartMultiElement multi = new ChartMultiElement()
                {
                    ColorPoint = color,
                    InseratObjekte = item.Elements.ToList(),
                    Description = string.Format("{0}, {1}m2 ({2})", item.ElementStd.Geschoss, item.ElementStd.Flaeche, item.Elements.Count()),
                    Lines = true
                };
                charts.Add(multi);
            }
            ChartSettings settings = new ChartSettings();
            settings.Description = "";
            settings.ChartAnalyseTyp = ChartAnalyseTyp.Point_X_DateTime_Y_Preis;
            settings.HasMultiElements = true;
            settings.HasVergleichsObjekte = false;
            settings.MultiElements = charts;
            settings.ChartRangeSetting = ChartRangeSetting.AutoDateTime;
            settings.ShowLabel = true;
            chart1 = Analyze_Charts.ChartAnalyse(chart1, settings);
            return chart1;
        }


        //Retrives

        private static List<Analyze_InseratElement> RetriveDB()
        {
            // Every public method reads the listings through this, so each call sees whatever
            // Analyze_HausDB.HausInserats holds at that moment.
            return Analyze_HausDB.HausInserats;
        }
        private static List<Analyze_MultiElement> RetriveMultiDB()
        {
            return Analyze_HausDB.MultiElements;
        }
        private static List<Analyze_InseratElement> RetriveMietWohnungen()
        {
            // ToList builds a new filtered list on every call. The guarded price methods therefore
            // filter the listings twice per call.
            return RetriveDB().Where(result => result.IsMiete).ToList();
        }
        private static List<Analyze_InseratElement> RetriveEigentum()
        {
            // Purchase counterpart of RetriveMietWohnungen; it keeps listings flagged IsKaufen.
            return RetriveDB().Where(result => result.IsKaufen).ToList();
        }

    }
}
