/*
 * Builds Windows Forms charts of listing and vacancy data on a Chart passed in by the caller,
 * steered entirely by a ChartSettings object. ChartAnalyse first resets the chart through
 * ChartSetup, which applies the dark styling and the axis range. It then dispatches on
 * ChartAnalyseTyp to one helper that adds series. Last, it appends a red comparison series when
 * the settings carry comparison objects. The point helpers share ChartHelperSetPointType to turn a
 * listing into X and Y, so listing and comparison series land on the same axes. Because several
 * helpers call ChartSetup again, the order is fixed: reset, main series, then comparison series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using imoReader.Auxiliary;

namespace lorveTo.Analysis
{
    /// <summary>
    /// Has only static members and no fields, so each call works only on the Chart and
    /// ChartSettings it is given.
    /// </summary>
    public static class Analyze_Charts
    {
        /// <summary>
        /// Returns the same Chart instance it received, now holding one chart area and the series
        /// for settings.ChartAnalyseTyp. The reset comes before anything is added, so series from
        /// an earlier analysis on this chart are gone.
        /// </summary>
        public static Chart ChartAnalyse(Chart chart1, ChartSettings settings)
        {

            // The room, listing-count and colour-gradient helpers do not reset the chart
            // themselves, so they rely on this call for the cleared series and the axis range.
            chart1 = ChartSetup(chart1, settings);

            // Each helper below adds its own series. Several of them call ChartSetup again,
            // which clears all series added before that call.
            switch (settings.ChartAnalyseTyp)
            {
                case ChartAnalyseTyp.Point_X_Flaeche_Y_Preis:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProMonat:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProM2:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProM2ProJahr:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_Preis_VerlaufsFarbe:
                    chart1 = ChartHelperPoint_VerlaufsFarbe(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisM2_VerlaufsFarbe:
                    chart1 = ChartHelperPoint_VerlaufsFarbe(chart1, settings);
                    break;
                case ChartAnalyseTyp.Balken_X_ZimmerAnzahl_Y_AnzahlInserate:
                    chart1 = ChartHelperZimmer(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_Preis:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_PreisProMonat:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2ProJahr:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2:
                    chart1 = ChartHelperPoint(chart1, settings);
                    break;
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereMiet:
                    chart1 = ChartHelperLeerFlaecheMiet(chart1, settings);
                    break;
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereKauf:
                    chart1 = ChartHelperLeerFlaecheKauf(chart1, settings);
                    break;
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereBestand:
                    chart1 = ChartHelperLeerFlaecheBestand(chart1, settings);
                    break;
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereEfhNeub:
                    chart1 = ChartHelperLeerFlaecheEfhNeub(chart1, settings);
                    break;
                case ChartAnalyseTyp.Balken_X_Years_Y_LeereZiffer:
                    chart1 = ChartHelperLeerFlaecheZiffer(chart1, settings);
                    break;
                case ChartAnalyseTyp.Balken_X_DateTime_Y_AnzahlInserate:
                    chart1 = ChartHelperBalken_AnzahlInserate(chart1, settings);
                    break;
                case ChartAnalyseTyp.Kuchen:
                    chart1 = ChartHelperPie(chart1, settings);
                    break;
                // Point, Balken and any unlisted value add no series here, so the chart then holds
                // at most the comparison series.
                case ChartAnalyseTyp.Point:
                    break;
                case ChartAnalyseTyp.Balken:
                    break;
                default:
                    break;
            }

            // Added after the helper returns, so a ChartSetup call inside a helper cannot remove
            // the comparison series, and it is drawn after the analysis series.
            chart1 = ChartHelperAddVergleichsobjekte(chart1, settings);


            return chart1;
        }


        /// <summary>
        /// Resets the chart to a single styled area, applies the axis range chosen by
        /// settings.ChartRangeSetting, and returns the chart it was given. A later call discards
        /// every series and area setting made since then, including the pie's 3D style.
        /// </summary>
        static Chart ChartSetup(Chart chart1, ChartSettings settings)
        {
            // Only areas and series are cleared; legends and other chart-level settings stay as
            // they were.
            chart1.ChartAreas.Clear();
            chart1.Series.Clear();

            ChartArea area = new ChartArea();
            Legend legend = new Legend();
            area.Name = "CHARTAREA1";
            // The cursor with user selection lets the user mark a range on each axis with the
            // mouse. The white line stays visible on the dark background set below.
            area.CursorX.IsUserEnabled = true;
            area.CursorX.LineColor = Color.White;
            area.CursorX.IsUserSelectionEnabled = true;

            area.CursorY.IsUserEnabled = true;
            area.CursorY.IsUserSelectionEnabled = true;
            area.CursorY.LineColor = Color.White;


            chart1.ChartAreas.Add(area);
            chart1.BackColor = Color.FromArgb(18, 18, 18);
            chart1.BorderlineColor = Color.White;

            // ChartAreas[0] is the area added just above, which is the only area after the clear.
            chart1.ChartAreas[0].AxisX.LineColor = Color.White;
            chart1.ChartAreas[0].AxisY.LineColor = Color.White;
            chart1.ChartAreas[0].BackColor = Color.FromArgb(18, 18, 18);
            chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor = Color.White;
            chart1.ChartAreas[0].AxisY.LabelStyle.ForeColor = Color.White;
            // N0 prints Y labels with group separators and no decimals; for example, 1234567.8
            // shows as 1,234,568 in an English culture.
            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "N0";
            // Both axes start at zero unless a case below sets an explicit minimum, as the date
            // cases do for X.
            chart1.ChartAreas[0].AxisY.IsStartedFromZero = true;
            chart1.ChartAreas[0].AxisX.IsStartedFromZero = true;


            //x scalierung
            switch (settings.ChartRangeSetting)
            {
                // Only the maxima are fixed here, Y at 10000 and X at 200, and the minima stay at
                // zero. Points beyond a maximum fall outside the plot. ChartRangeSetting values
                // without a case leave both axes automatic apart from starting at zero.
                case ChartRangeSetting.AutoMietwohnung:
                    chart1.ChartAreas[0].AxisY.Maximum = 10000;
                    chart1.ChartAreas[0].AxisX.Maximum = 200;
                    break;
                case ChartRangeSetting.AutoDateTime:
                    // Date axes use OLE automation date doubles. The minimum is one second before
                    // 2006 begins, so a listing stamped exactly at that midnight lies inside the
                    // axis. The maximum is the moment of this call, so listings dated later are
                    // off the axis.
                    var jan = new DateTime(2006, 01, 01).AddSeconds(-1);
                    var now = DateTime.Now;
                    chart1.ChartAreas[0].AxisX.Minimum = jan.ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = now.ToOADate();
                    break;
                // Same date range as AutoDateTime, with an added fixed Y maximum of 2000.
                case ChartRangeSetting.AutoDateTimeM2:
                    var jan1 = new DateTime(2006, 01, 01).AddSeconds(-1);
                    var now1 = DateTime.Now;
                    chart1.ChartAreas[0].AxisX.Minimum = jan1.ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = now1.ToOADate();
                    chart1.ChartAreas[0].AxisY.Maximum = 2000;
                    break;
                case ChartRangeSetting.AutoEigentumsWohnung:
                    chart1.ChartAreas[0].AxisY.Maximum = 8000000;
                    chart1.ChartAreas[0].AxisX.Maximum = 300;
                    break;
                // Only X is capped, at 8, so room values above 8 fall outside the plot while Y
                // stays automatic.
                case ChartRangeSetting.AutoZimmer:
                    chart1.ChartAreas[0].AxisX.Maximum = 8;
                    break;
                // The Y maximum comes from settings.ChartRangeSetMaxY, and X gets the same date
                // range as the automatic date cases.
                case ChartRangeSetting.SetDateTimeY:
                    chart1.ChartAreas[0].AxisY.Maximum = settings.ChartRangeSetMaxY;
                    var jan2 = new DateTime(2006, 01, 01).AddSeconds(-1);
                    var now2 = DateTime.Now;
                    chart1.ChartAreas[0].AxisX.Minimum = jan2.ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = now2.ToOADate();
                    break;
                // Both maxima come from the settings, and both minima stay at zero.
                case ChartRangeSetting.SetXY:
                    chart1.ChartAreas[0].AxisY.Maximum = settings.ChartRangeSetMaxY;
                    chart1.ChartAreas[0].AxisX.Maximum = settings.ChartRangeSetMaxX;
                    break;
                // Only the X maximum comes from the settings, and Y stays automatic.
                case ChartRangeSetting.SetX:
                    chart1.ChartAreas[0].AxisX.Maximum = settings.ChartRangeSetMaxX;
                    break;
            }


            return chart1;
        }
        /// <summary>
        /// Draws listing points, one series for a single list or one series per MultiElement. X is
        /// floor area or listing date, and Y is the value chosen in ChartHelperSetPointType.
        /// </summary>
        static Chart ChartHelperPoint(Chart chart1, ChartSettings settings)
        {

            // Single mode draws settings.InseratObjekte as one series. Multi mode draws one series
            // per MultiElement, each with its own description, colour and listings, and does not
            // read settings.InseratObjekte.
            if (!settings.HasMultiElements)
            {
                // Resets the chart again. ChartAnalyse has added nothing since its own reset, so
                // nothing is lost here.
                chart1 = ChartSetup(chart1, settings);

                Series series = new Series();


                series.Legend = "LEGENDE1";
                series.LegendText = settings.Description;

                // The four date-based types get a Date X value type. All other types, including
                // the area-based ones, use whole-number X values.
                if (settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_Preis | settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2 |
                    settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2ProJahr | settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_PreisProMonat)
                {
                    series.XValueType = ChartValueType.Date;
                }
                else
                {
                    series.XValueType = ChartValueType.Int32;
                }

                // FastPoint favours drawing speed for large point sets over some per-point
                // styling.
                series.ChartType = SeriesChartType.FastPoint;
                series.LabelForeColor = Color.White;
                series.Font = new Font("Segoe UI", 9, FontStyle.Bold);

                series.Color = settings.ColorPoint;
                series.MarkerStyle = MarkerStyle.Square;

                // Each listing becomes one point through ChartHelperSetPointType, which picks X
                // and Y from the analysis type.
                foreach (var obj in settings.InseratObjekte)
                {
                    DataPoint point = new DataPoint();

                    point = ChartHelperSetPointType(point, settings.ChartAnalyseTyp, obj);
                    // AT1 and AT2 store the listing number and house id on the point as strings,
                    // so code that later holds the DataPoint can find the listing it came from.
                    point.SetCustomProperty("AT1", obj.InseratNummer.ToString());
                    point.SetCustomProperty("AT2", obj.HausId.ToString());


                    series.Points.Add(point);
                }

                // After all listing points, the series gets one extra point from Add0ErPoint at X
                // = 1, Y = 0.
                series.Points.Add(Add0ErPoint());
                chart1.Series.Add(series);
            }
            else if (settings.HasMultiElements)
            {

                chart1 = ChartSetup(chart1, settings);


                // Every MultiElement yields its own series, and all of them share the one reset
                // done above.
                foreach (var multiElement in settings.MultiElements)
                {
                    Series series = new Series();

                    if (settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_Preis | settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2 |
                        settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2ProJahr | settings.ChartAnalyseTyp == ChartAnalyseTyp.Point_X_DateTime_Y_PreisProMonat)
                    {
                        series.XValueType = ChartValueType.Date;
                    }
                    else
                    {
                        series.XValueType = ChartValueType.Int32;
                    }

                    series.Legend = "LEGENDE1";

                    series.LegendText = multiElement.Description;

                    series.ChartType = SeriesChartType.FastPoint;
                    series.LabelForeColor = Color.White;
                    series.Font = new Font("Segoe UI", 9, FontStyle.Bold);
                    series.Label = "TEST2";

                    series.Color = multiElement.ColorPoint;
                    series.MarkerStyle = MarkerStyle.Square;


                    foreach (var obj in multiElement.InseratObjekte)
                    {
                        DataPoint point = new DataPoint();

                        point = ChartHelperSetPointType(point, settings.ChartAnalyseTyp, obj);
                        point.SetCustomProperty("AT1", obj.InseratNummer.ToString());
                        point.SetCustomProperty("AT2", obj.HausId.ToString());


                        series.Points.Add(point);
                    }

                    // As in single mode, each multi series ends with its own zero point.
                    series.Points.Add(Add0ErPoint());
                    chart1.Series.Add(series);
                }
            }


            return chart1;

        }
        /// <summary>
        /// Groups listings by calendar year and takes the 10th, 25th, 50th, 75th and 90th
        /// percentile of PreisProMonat for each year. It then pairs lower and upper percentiles of
        /// the same year into Range points placed on that year's first of January.
        /// </summary>
        static Chart ChartHelperPoint_DateTimeLinesM2Preis(Chart chart1, ChartSettings settings)
        {


            // The key is the year alone, so all listings of one year share a group whatever their
            // month.
            var inseratsGroupedByDateTime = settings.InseratObjekte
               .GroupBy(result => result.DateTime.Year);



            List<Chartperzentilprinter> data10 = new List<Chartperzentilprinter>();
            List<Chartperzentilprinter> data25 = new List<Chartperzentilprinter>();
            List<Chartperzentilprinter> data50 = new List<Chartperzentilprinter>();
            List<Chartperzentilprinter> data75 = new List<Chartperzentilprinter>();
            List<Chartperzentilprinter> data90 = new List<Chartperzentilprinter>();


            foreach (var objektGroup in inseratsGroupedByDateTime)
            {
                var year = objektGroup.Key;
                // The group is already materialised by GroupBy, so each of the five percentile
                // passes below reads the same listings.
                var objektsPerYear = objektGroup.Select(result => result);



                // Each year is placed on its first of January. The same value serves below as the
                // key that pairs a year's lower and upper percentile.
                var dt = new System.DateTime(year, 1, 1);

                // Percentil comes from imoReader.Auxiliary, and its result is stored in the int
                // field Pperzentil.
                var percentil10 = objektsPerYear.Select(d => d.PreisProMonat).Percentil(0.10f);
                data10.Add(new Chartperzentilprinter()
                {
                    Pperzentil = percentil10,
                    Pyear = dt
                });




                var percentil25 = objektsPerYear.Select(d => d.PreisProMonat).Percentil(0.25f);
                data25.Add(new Chartperzentilprinter()
                {
                    Pperzentil = percentil25,
                    Pyear = dt
                });


                var percentil50 = objektsPerYear.Select(d => d.PreisProMonat).Percentil(0.50f);
                data50.Add(new Chartperzentilprinter()
                {
                    Pperzentil = percentil50,
                    Pyear = dt
                });

                var percentil75 = objektsPerYear.Select(d => d.PreisProMonat).Percentil(0.75f);
                data75.Add(new Chartperzentilprinter()
                {
                    Pperzentil = percentil75,
                    Pyear = dt
                });

                var percentil90 = objektsPerYear.Select(d => d.PreisProMonat).Percentil(0.90f);
                data90.Add(new Chartperzentilprinter()
                {
                    Pperzentil = percentil90,
                    Pyear = dt
                });

            }


            // Sorting by year puts the points in time order. Year keys are unique per list, so
            // each lookup in data90 below finds exactly one entry.
            var inDate10 = data10.OrderBy(result => result.Pyear);

            var series90 = new Series();

            series90.XValueType = ChartValueType.Date;

            series90.ChartType = SeriesChartType.Range;

            // Alpha 150 makes the band partly transparent over the dark area.
            series90.Color = Color.FromArgb(150, 65, 140, 240);

            series90.Legend = "LEGENDE1";

            series90.LegendText = "10% - 90% PERZENTIL";
            series90.Font = new Font("Segoe UI", 9, FontStyle.Bold);

            foreach (var item in inDate10)
            {

                var chartperzentilprinter90 = data90.Where(result => result.Pyear == item.Pyear).Select(result => result.Pperzentil).FirstOrDefault();
                var dp = new DataPoint();

                // diff is the upper percentile minus the lower one; for example, 2100 and 1200
                // give 900. The point stores the lower percentile and this diff as its two Y
                // values.
                var diff = chartperzentilprinter90 - item.Pperzentil;
                dp.SetValueXY(item.Pyear, item.Pperzentil, diff);


                series90.Points.Add(dp);
            }


            // The second band pairs the 25th with the 75th percentile per year and is built the
            // same way as the first.
            var inDate25 = data25.OrderBy(result => result.Pyear);
            var series75 = new Series();

            series75.XValueType = ChartValueType.Date;

            series75.ChartType = SeriesChartType.Range;

            series75.Color = Color.FromArgb(150, 65, 140, 240);

            series75.Legend = "LEGENDE1";

            series75.LegendText = "25% - 75% PERZENTIL";
            series75.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            foreach (var item in inDate25)
            {

                var chartperzentilprinter75 = data75.Where(result => result.Pyear == item.Pyear).Select(result => result.Pperzentil).FirstOrDefault();
                var dp = new DataPoint();

                var diff = chartperzentilprinter75 - item.Pperzentil;
                dp.SetValueXY(item.Pyear, item.Pperzentil, diff);


                series75.Points.Add(dp);
            }

            chart1.Series.Add(series75);

            return chart1;
        }
        /// <summary>
        /// Draws one column per distinct listing DateTime, as tall as the number of listings with
        /// that exact value. It keeps the reset and axis range from ChartAnalyse and does not reset
        /// again.
        /// </summary>
        static Chart ChartHelperBalken_AnzahlInserate(Chart chart1, ChartSettings settings)
        {
            Series series = new Series();


            series.XValueType = ChartValueType.Date;
            series.Legend = "LEGENDE1";
            series.LabelForeColor = Color.White;
            series.LegendText = "Anzahl Inserate";
            series.ChartType = SeriesChartType.Column;
            series.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            // Grouping uses the full DateTime, time of day included, so two listings on the same
            // day at different times give two columns.
            var grouped_inserate = settings.InseratObjekte
               .GroupBy(result => result.DateTime);


            foreach (var inserat in grouped_inserate)
            {

                var dateTime = inserat.Key;
                // This count equals the size of the current group, since both select listings
                // whose DateTime equals the key. It scans the whole list once per group.
                var wert = settings.InseratObjekte.Where(result => result.DateTime == dateTime).Count();

                DataPoint dp = new DataPoint();
                dp.SetValueXY(dateTime, wert);

                series.Points.Add(dp);

            }

            chart1.Series.Add(series);
            return chart1;
        }
        /// <summary>
        /// Draws one point series per calendar year, newest first. Each older year's blue is faded
        /// by a fixed alpha step, so age shows as colour. It relies on ChartAnalyse's reset and
        /// does not reset again.
        /// </summary>
        static Chart ChartHelperPoint_VerlaufsFarbe(Chart chart1, ChartSettings settings)
        {

            List<List<Analyze_InseratElement>> inseratListeGroupedByJahr = new List<List<Analyze_InseratElement>>();

            // Builds one list per year from 2006 through the current year, empty years included.
            // Listings dated outside that span fall into no list and are not drawn.
            for (int i = 2006; i < DateTime.Now.Year + 1; i++)
            {
                var data = settings.InseratObjekte.Where(result => result.DateTime.Year == i).ToList();
                inseratListeGroupedByJahr.Add(data);
            }
            // After the reversal, index 0 is the current year and the last index is 2006. The year
            // shown in each legend depends on this order.
            inseratListeGroupedByJahr.Reverse();



            var groupsMax = inseratListeGroupedByJahr.Count;
            // Integer division spreads 240 alpha units over the groups. For example, 20 groups
            // give a step of 12, so alpha runs 255, 243, and so on down to 255 − 12·19 = 27.
            // Because step·(n−1) is always below 240, alpha stays above 15 and is valid for
            // Color.FromArgb.
            var group_pro_schritt = 240 / groupsMax;

            // Alpha offset: zero for the newest year, lowered by one step after each series.
            int transparenzWert = 0;
            foreach (var groupedInserat in inseratListeGroupedByJahr)
            {


                // The year comes from the group's place in the reversed list, so a year with no
                // listings still shows its own year, as in "JAHR: 2010 (0)".
                var years_datetime = DateTime.Now.Year - inseratListeGroupedByJahr.IndexOf(groupedInserat);



                Series series = new Series();

                series.Legend = "LEGENDE1";

                // The count in brackets is the number of listings of that year, without the zero
                // point added below.
                series.LegendText = $"JAHR: {years_datetime} ({groupedInserat.Count})";

                series.XValueType = ChartValueType.Int32;
                series.ChartType = SeriesChartType.FastPoint;

                series.LabelForeColor = Color.White;
                series.Font = new Font("Segoe UI", 9, FontStyle.Bold);
                // Only alpha changes from year to year. The RGB is the same blue as the colour of
                // Add0ErPoint.
                series.Color = Color.FromArgb(255 + transparenzWert, 65, 140, 240);
                series.MarkerStyle = MarkerStyle.Square;

                foreach (var obj in groupedInserat)
                {
                    DataPoint point = new DataPoint();

                    point = ChartHelperSetPointType(point, settings.ChartAnalyseTyp, obj);
                    point.SetCustomProperty("AT1", obj.InseratNummer.ToString());

                    point.SetCustomProperty("AT2", obj.HausId.ToString());

                    series.Points.Add(point);
                }

                // Every year series, even an empty one, gets the zero point, so each has at least
                // one point.
                series.Points.Add(Add0ErPoint());
                chart1.Series.Add(series);
                transparenzWert = transparenzWert - group_pro_schritt;
            }


            return chart1;
        }
        /// <summary>
        /// Draws one column per distinct Zimmer value, as tall as the number of listings with that
        /// value. It stays in the area from ChartAnalyse's reset.
        /// </summary>
        static Chart ChartHelperZimmer(Chart chart1, ChartSettings settings)
        {
            // Columns are added in order of first occurrence, but each column's X position comes
            // from the room value itself.
            var grouped_Zimmer = settings.InseratObjekte
                .GroupBy(result => result.Zimmer)
                .Select(zimmerGroup => new { Zimmer = zimmerGroup.Key, Count = zimmerGroup.Count() });


            // The series is named ZIMMER. The chart was cleared in ChartAnalyse, so no other
            // series holds that name.
            Series series = new Series("ZIMMER");

            series.Legend = "LEGENDE1";



            series.LegendText = settings.Description;
            series.XValueType = ChartValueType.Single;
            series.ChartType = SeriesChartType.Column;
            series.LabelForeColor = Color.White;
            series.Color = settings.ColorPoint;


            foreach (var item in grouped_Zimmer)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Zimmer, item.Count);


                series.Points.Add(dp);
            }
            chart1.Series.Add(series);

            return chart1;
        }
        /// <summary>
        /// Draws a 3D pie with one slice per ObjektArtes value, sized by its listing count.
        /// </summary>
        static Chart ChartHelperPie(Chart chart1, ChartSettings settings)
        {
            var grouped_PieObjectArt = settings.InseratObjekte
                .GroupBy(result => result.ObjektArtes)
                .Select(objektArtes => new
                {
                    ObjektArt = objektArtes.Key,
                    Count = objektArtes.Count()
                });

            // The reset just before the add makes the series below the only one, which is why
            // Series[0] further down refers to it.
            chart1 = ChartSetup(chart1, settings);
            Series series = new Series();

            series.Legend = "LEGENDE1";

            series.ChartType = SeriesChartType.Pie;
            series.LabelForeColor = Color.White;
            series.Font = new Font("Segoe UI", 9, FontStyle.Bold);

            foreach (var item in grouped_PieObjectArt)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.ObjektArt, item.Count);
                // Each slice label is the value followed by its count; for example, five listings
                // of one kind show that kind with "(5)".
                dp.Label = $"{item.ObjektArt} ({item.Count})";


                series.Points.Add(dp);
            }
            chart1.Series.Add(series);

            chart1.Series[0]["PieLabelStyle"] = "Outside";
            chart1.Series[0].BorderColor = Color.White;
            // 3D is switched on with an inclination of 0. ChartSetup replaces the area on the next
            // analysis, so this style does not carry over.
            chart1.ChartAreas[0].Area3DStyle.Enable3D = true;
            chart1.ChartAreas[0].Area3DStyle.Inclination = 0;

            return chart1;
        }
        /// <summary>
        /// Draws six line series, one for each LeerWohnungMiet field from 01 to 06Plus. Each takes
        /// its X from Jahr and its Y from that field of every LeerFlaecheObjekte entry.
        /// </summary>
        static Chart ChartHelperLeerFlaecheMiet(Chart chart1, ChartSettings settings)
        {
            // The ordered query is lazy, so each of the six loops sorts LeerFlaecheObjekte again.
            // Every loop sees the same order, newest year first.
            var leerObjekte_order = settings.LeerFlaecheObjekte.OrderByDescending(result => result.Jahr);

            chart1 = ChartSetup(chart1, settings);

            //series1
            Series series1 = new Series();

            series1.Legend = "LEGENDE1";
            series1.LegendText = "Miete 1Zi";

            series1.ChartType = SeriesChartType.Line;
            series1.LabelForeColor = Color.White;
            series1.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            // Each point shows its Y value as a label.
            series1.IsValueShownAsLabel = true;

            series1.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungMiet_01);

                series1.Points.Add(dp);
            }

            chart1.Series.Add(series1);

            //series2
            Series series2 = new Series();
            series2.Legend = "LEGENDE1";

            series2.LegendText = "Miete 2Zi";
            series2.ChartType = SeriesChartType.Line;
            series2.LabelForeColor = Color.White;
            series2.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series2.IsValueShownAsLabel = true;

            series2.MarkerStyle = MarkerStyle.Square;
            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungMiet_02);

                series2.Points.Add(dp);
            }

            chart1.Series.Add(series2);

            //series3
            Series series3 = new Series();
            series3.Legend = "LEGENDE1";

            series3.LegendText = "Miete 3Zi";
            series3.ChartType = SeriesChartType.Line;
            series3.LabelForeColor = Color.White;
            series3.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series3.IsValueShownAsLabel = true;

            series3.MarkerStyle = MarkerStyle.Square;
            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungMiet_03);

                series3.Points.Add(dp);
            }

            chart1.Series.Add(series3);

            //series4
            Series series4 = new Series();
            series4.Legend = "LEGENDE1";

            series4.LegendText = "Miete 4Zi";
            series4.ChartType = SeriesChartType.Line;
            series4.LabelForeColor = Color.White;
            series4.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series4.IsValueShownAsLabel = true;
            series4.MarkerStyle = MarkerStyle.Square;


            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungMiet_04);

                series4.Points.Add(dp);
            }

            chart1.Series.Add(series4);

            //series5
            Series series5 = new Series();
            series5.Legend = "LEGENDE1";
            series5.LegendText = "Miete 5Zi";
            series5.ChartType = SeriesChartType.Line;
            series5.LabelForeColor = Color.White;
            series5.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series5.IsValueShownAsLabel = true;

            series5.MarkerStyle = MarkerStyle.Square;
            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungMiet_05);

                series5.Points.Add(dp);
            }

            chart1.Series.Add(series5);

            //series6
            Series series6 = new Series();
            series6.Legend = "LEGENDE1";

            series6.LegendText = "Miete 6Zi und mehr";
            series6.ChartType = SeriesChartType.Line;
            series6.LabelForeColor = Color.White;
            series6.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series6.IsValueShownAsLabel = true;

            series6.MarkerStyle = MarkerStyle.Square;
            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungMiet_06Plus);

                series6.Points.Add(dp);
            }

            chart1.Series.Add(series6);


            return chart1;
        }
        /// <summary>
        /// Same layout as the rental vacancy chart, built from the six LeerWohnungVerk fields
        /// instead.
        /// </summary>
        static Chart ChartHelperLeerFlaecheKauf(Chart chart1, ChartSettings settings)
        {
            // Points are added newest year first and joined in that order. For distinct years this
            // traces the same line as ascending order would.
            var leerObjekte_order = settings.LeerFlaecheObjekte.OrderByDescending(result => result.Jahr);

            chart1 = ChartSetup(chart1, settings);


            //series1
            Series series1 = new Series();

            series1.Legend = "LEGENDE1";

            series1.LegendText = "Verkauf 1Zi";
            series1.ChartType = SeriesChartType.Line;
            series1.LabelForeColor = Color.White;
            series1.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungVerk_01);

                series1.Points.Add(dp);
            }

            chart1.Series.Add(series1);

            //series2
            Series series2 = new Series();
            series2.Legend = "LEGENDE1";

            series2.LegendText = "Verkauf 2Zi";
            series2.ChartType = SeriesChartType.Line;
            series2.LabelForeColor = Color.White;
            series2.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series2.IsValueShownAsLabel = true;
            series2.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungVerk_02);

                series2.Points.Add(dp);
            }

            chart1.Series.Add(series2);

            //series3
            Series series3 = new Series();
            series3.Legend = "LEGENDE1";

            series3.LegendText = "Verkauf 3Zi";
            series3.ChartType = SeriesChartType.Line;
            series3.LabelForeColor = Color.White;
            series3.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series3.IsValueShownAsLabel = true;
            series3.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungVerk_03);

                series3.Points.Add(dp);
            }

            chart1.Series.Add(series3);

            //series4
            Series series4 = new Series();
            series4.Legend = "LEGENDE1";


            series4.LegendText = "Verkauf 4Zi";
            series4.ChartType = SeriesChartType.Line;
            series4.LabelForeColor = Color.White;
            series4.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series4.IsValueShownAsLabel = true;
            series4.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungVerk_04);

                series4.Points.Add(dp);
            }

            chart1.Series.Add(series4);


            //series5
            Series series5 = new Series();
            series5.Legend = "LEGENDE1";
            series5.LegendText = "Verkauf 5Zi";
            series5.ChartType = SeriesChartType.Line;
            series5.LabelForeColor = Color.White;
            series5.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series5.IsValueShownAsLabel = true;
            series5.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungVerk_05);

                series5.Points.Add(dp);
            }

            chart1.Series.Add(series5);

            //series6
            Series series6 = new Series();
            series6.Legend = "LEGENDE1";
            series6.LegendText = "Verkauf 6Zi und mehr";
            series6.ChartType = SeriesChartType.Line;
            series6.LabelForeColor = Color.White;
            series6.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series6.IsValueShownAsLabel = true;

            series6.MarkerStyle = MarkerStyle.Square;
            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.LeerWohnungVerk_06Plus);

                series6.Points.Add(dp);
            }

            chart1.Series.Add(series6);
            return chart1;
        }
        /// <summary>
        /// Draws a single line of WohnungsBestand per Jahr.
        /// </summary>
        static Chart ChartHelperLeerFlaecheBestand(Chart chart1, ChartSettings settings)
        {

            var leerObjekte_order = settings.LeerFlaecheObjekte.OrderByDescending(result => result.Jahr);
            chart1 = ChartSetup(chart1, settings);

            //series1
            Series series1 = new Series();

            series1.Legend = "LEGENDE1";

            series1.LegendText = "Entwicklung Bestand an Wohnungen";

            series1.ChartType = SeriesChartType.Line;
            series1.LabelForeColor = Color.White;
            series1.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.WohnungsBestand);
                // The explicit label replaces the plain value label, and N0 groups thousands; for
                // example, 12345 shows as 12,345 in an English culture.
                dp.Label = item.WohnungsBestand.ToString("N0");

                series1.Points.Add(dp);
            }

            chart1.Series.Add(series1);

            return chart1;
        }
        /// <summary>
        /// Draws two lines per Jahr, DavonEFH and DavonNeubau, in the same style as the other
        /// vacancy charts.
        /// </summary>
        static Chart ChartHelperLeerFlaecheEfhNeub(Chart chart1, ChartSettings settings)
        {
            var leerObjekte_order = settings.LeerFlaecheObjekte.OrderByDescending(result => result.Jahr);
            chart1 = ChartSetup(chart1, settings);

            //series1
            Series series1 = new Series();

            series1.Legend = "LEGENDE1";

            series1.LegendText = "EFH Leerstand";
            series1.ChartType = SeriesChartType.Line;
            series1.LabelForeColor = Color.White;
            series1.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.DavonEFH);

                series1.Points.Add(dp);
            }

            chart1.Series.Add(series1);

            //series2
            Series series2 = new Series();

            series2.Legend = "LEGENDE1";

            series2.LegendText = "Neubau Leerstand";
            series2.ChartType = SeriesChartType.Line;
            series2.LabelForeColor = Color.White;
            series2.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series2.IsValueShownAsLabel = true;
            series2.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.DavonNeubau);

                series2.Points.Add(dp);
            }

            chart1.Series.Add(series2);

            return chart1;
        }
        /// <summary>
        /// Draws one column of Leerwohnungsziffer per Jahr.
        /// </summary>
        static Chart ChartHelperLeerFlaecheZiffer(Chart chart1, ChartSettings settings)
        {
            var leerObjekte_order = settings.LeerFlaecheObjekte.OrderByDescending(result => result.Jahr);
            chart1 = ChartSetup(chart1, settings);

            //series1
            Series series1 = new Series();

            series1.Legend = "LEGENDE1";

            series1.LegendText = "Leerwohnungsziffer";
            series1.ChartType = SeriesChartType.Column;
            series1.LabelForeColor = Color.White;
            series1.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.MarkerStyle = MarkerStyle.Square;

            foreach (var item in leerObjekte_order)
            {
                DataPoint dp = new DataPoint();
                dp.SetValueXY(item.Jahr, item.Leerwohnungsziffer);
                // The value is printed as is with two decimals, not scaled by 100; for example,
                // 0.5 becomes "0.50 %".
                dp.Label = item.Leerwohnungsziffer.ToString("0.00") + " %";

                series1.Points.Add(dp);
            }

            chart1.Series.Add(series1);

            return chart1;
        }
        /// <summary>
        /// Adds the red comparison series only when settings.HasVergleichsObjekte is set. Otherwise
        /// it returns the chart unchanged.
        /// </summary>
        static Chart ChartHelperAddVergleichsobjekte(Chart chart1, ChartSettings settings)
        {

            if (settings.HasVergleichsObjekte)
            {
                // The series name is fixed, so a second add on the same chart would clash.
                // ChartAnalyse calls this once, after its reset.
                Series series = new Series("OBJEKTE102");

                series.Legend = "LEGENDE1";

                series.LegendText = "VERGLEICHSOBJEKTE";
                series.XValueType = ChartValueType.Int32;
                series.ChartType = SeriesChartType.FastPoint;
                series.LabelForeColor = Color.White;
                series.Color = Color.Red;
                series.MarkerStyle = MarkerStyle.Square;

                // The points use the same ChartHelperSetPointType mapping as the main series, so
                // they share its axes. No zero point is added here.
                foreach (var obj in settings.VergleichsObjekte)
                {
                    DataPoint point = new DataPoint();

                    point = ChartHelperSetPointType(point, settings.ChartAnalyseTyp, obj);
                    // These points carry the VG key instead of AT1 and AT2, so a reader of custom
                    // properties can tell comparison points from listing points.
                    point.SetCustomProperty("VG", obj.InseratNummer.ToString());

                    series.Points.Add(point);
                }

                chart1.Series.Add(series);
            }

            return chart1;
        }
        /// <summary>
        /// Sets X and Y of the given point from one listing according to the analysis type, and
        /// returns that same point. Types without a case, or with an empty case, return the point
        /// without setting any values.
        /// </summary>
        static DataPoint ChartHelperSetPointType(DataPoint point, ChartAnalyseTyp pointTyp, Analyze_InseratElement objekt)
        {
            switch (pointTyp)
            {
                case ChartAnalyseTyp.Point_X_Flaeche_Y_Preis:
                    point.SetValueXY(objekt.Flaeche, objekt.Preis);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProMonat:
                    point.SetValueXY(objekt.Flaeche, objekt.PreisProMonat);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProM2:
                    point.SetValueXY(objekt.Flaeche, objekt.PreisProM2);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisProM2ProJahr:
                    point.SetValueXY(objekt.Flaeche, objekt.PreisProM2ProJahr);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_Preis_VerlaufsFarbe:
                    point.SetValueXY(objekt.Flaeche, objekt.Preis);
                    break;
                case ChartAnalyseTyp.Point_X_Flaeche_Y_PreisM2_VerlaufsFarbe:
                    // Rentals use PreisProM2ProJahr and purchases use PreisProM2. A listing that
                    // is neither gets no values.
                    if (objekt.IsMiete)
                    {
                        point.SetValueXY(objekt.Flaeche, objekt.PreisProM2ProJahr);
                    }
                    else if (objekt.IsKaufen)
                    {
                        point.SetValueXY(objekt.Flaeche, objekt.PreisProM2);
                    }
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_Preis:
                    // Passing a DateTime stores it as an OLE automation date double, which matches
                    // the Date axis range from ChartSetup.
                    point.SetValueXY(objekt.DateTime, objekt.Preis);
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_PreisProMonat:
                    point.SetValueXY(objekt.DateTime, objekt.PreisProMonat);
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2ProJahr:
                    point.SetValueXY(objekt.DateTime, objekt.PreisProM2ProJahr);
                    break;
                case ChartAnalyseTyp.Point_X_DateTime_Y_PreisProM2:
                    point.SetValueXY(objekt.DateTime, objekt.PreisProM2);
                    break;

                // These types leave the point unchanged. So do the unlisted ones, such as
                // Balken_X_ZimmerAnzahl_Y_AnzahlInserate, which reach default.
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereMiet:
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereKauf:
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereBestand:
                case ChartAnalyseTyp.Lines_X_Years_Y_LeereEfhNeub:
                case ChartAnalyseTyp.Kuchen:
                case ChartAnalyseTyp.Point:
                case ChartAnalyseTyp.Balken:
                default:
                    break;
            }

            return point;
        }
        /// <summary>
        /// Returns a new point at X = 1, Y = 0 in opaque blue, and each point series asks for its
        /// own.
        /// </summary>
        static DataPoint Add0ErPoint()
        {
            DataPoint dp = new DataPoint();
            dp.SetValueXY(1, 0);

            //das is für die option linien, damit es immer von 0 startet und sinnvoll angezeigt wird
            dp.Color = Color.FromArgb(65, 140, 240);

            return dp;
        }

        /// <summary>
        /// Pairs one year's percentile with that year's first of January, so the lower and upper
        /// percentiles of a year can be matched.
        /// </summary>
        struct Chartperzentilprinter
        {
            public int Pperzentil;
            public DateTime Pyear;
        }

    }
}
