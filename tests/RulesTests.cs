/*
 * Checks the analysis rules on hand-built listing rows: rent and price conversions, room and date
 * parsing, municipality and house figures, the statistics helpers and the region file round trip.
 * Listings defines the column layout, Add appends a row with fixed defaults in that column order,
 * and Inserat wraps one row of a fresh table in an element read with the short layout. The region
 * test swaps the static region path and lists to a temporary file before writing and reading it
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using imoReader.Auxiliary;
using lorveTo.Analysis;
using lorveTo.Analysis.CONTROLLER;
using lorveTo.Analysis.MODEL;
using Xunit;

namespace imoCommander.Tests
{
    public class RulesTests
    {
        /// <summary>A table in the short listing layout.</summary>
        private static DataTable Listings()
        {
            // Strings come first, then ints, the date and the flag; Add passes its values
            // positionally, so this column order must match its argument order.
            var dt = new DataTable("inserate");
            foreach (string name in new[] { "objektart", "objektArtPreis", "objektFlaechenArt", "objektZimmer", "objektBeschreibung", "objektInseratQuelle", "ortschaftName", "hausAdresseFull" })
                dt.Columns.Add(name, typeof(string));
            foreach (string name in new[] { "objektPreis", "objektFlaeche", "objektNutzflaeche", "objektInseratNummer", "idortschaft", "idgemeinde", "idhaus" })
                dt.Columns.Add(name, typeof(int));
            dt.Columns.Add("objektErstmalsGefunden", typeof(DateTime));
            dt.Columns.Add("objektNeubau", typeof(bool));
            return dt;
        }

        private static DataRow Add(DataTable dt, string art, string preisArt, int preis, int flaeche, int nutzflaeche = 0, string flaechenArt = "Wohnfläche", object zimmer = null, DateTime? datum = null)
        {
            // Defaults are rooms "31/2", source TEST, Kramgasse 3 in Bern, listing number row
            // count + 1, idortschaft 5, idgemeinde 4, idhaus 25, the date 2020-03-01 and not new.
            return dt.Rows.Add(art, preisArt, flaechenArt, zimmer ?? "31/2", "", "TEST", "Bern", "Kramgasse 3", preis, flaeche, nutzflaeche, dt.Rows.Count + 1, 5, 4, 25, datum ?? new DateTime(2020, 3, 1), false);
        }

        private static Analyze_InseratElement Inserat(string art, string preisArt, int preis, int flaeche, int nutzflaeche = 0, string flaechenArt = "Wohnfläche", object zimmer = null, DateTime? datum = null)
        {
            // Each element gets its own one-row table, so its listing number is always 1.
            return new Analyze_InseratElement(Add(Listings(), art, preisArt, preis, flaeche, nutzflaeche, flaechenArt, zimmer, datum), InseratElementLaenge.Short);
        }

        [Fact]
        public void RentsAreConvertedToMonthYearAndSquareMetre()
        {
            var jahrProM2 = Inserat("Gewerbeobjekt", "Jährlicher Mietpreis pro m2", 20, 100);
            var jahr = Inserat("Haus", "MietpreisProJahr", 24000, 100);
            var monat = Inserat("Wohnung", "Mietpreis pro Monat", 2000, 80);
            var monatProM2 = Inserat("Wohnung", "Monatlicher Mietpreis pro m2", 20, 0, 50, "Bürofläche");

            // 20 per m² per year × 100 m² = 2000 a year; 2000 / 12 = 166.67, returned as 167.
            Assert.Equal(new[] { 167, 2000, 20 }, new[] { jahrProM2.PreisProMonat, jahrProM2.PreisProJahr, jahrProM2.PreisProM2ProJahr });
            // 24000 / 12 = 2000 a month and 24000 / 100 m² = 240 per m² a year.
            Assert.Equal(new[] { 2000, 24000, 240 }, new[] { jahr.PreisProMonat, jahr.PreisProJahr, jahr.PreisProM2ProJahr });
            // 2000 × 12 = 24000 a year and 24000 / 80 m² = 300 per m² a year.
            Assert.Equal(new[] { 2000, 24000, 300 }, new[] { monat.PreisProMonat, monat.PreisProJahr, monat.PreisProM2ProJahr });
            // With area 0 the usable area of 50 m² applies: 20 × 50 = 1000 a month, 12000 a year
            // and 240 per m² a year.
            Assert.Equal(new[] { 50, 1000, 20, 12000, 240 }, new[] { monatProM2.Flaeche, monatProM2.PreisProMonat, monatProM2.PreisProM2, monatProM2.PreisProJahr, monatProM2.PreisProM2ProJahr });
            Assert.Equal(ObjektFlaechenArts.Nutzfläche, monatProM2.ObjektFlaechenArt);
            // 50 a day × 365 / 12 = 1520.83 gives 1521; below, 400 a week × 52 / 12 = 1733.33
            // gives 1733.
            Assert.Equal(1521, Inserat("Ferienwohnung", "Mietpreis pro Tag", 50, 0).PreisProMonat);
            Assert.Equal(1733, Inserat("Ferienwohnung", "MietpreisProWoche", 400, 0).PreisProMonat);
            Assert.True(new[] { jahrProM2, jahr, monat, monatProM2 }.All(i => i.IsMiete && !i.IsKaufen && i.HasPreisProMonat));
        }

        [Fact]
        public void PricesWithoutAreaOrOfPurchasesHaveNoMonthlyRent()
        {
            // A price per m² cannot be converted without an area, so no monthly or yearly rent is
            // reported.
            var ohneFlaeche = Inserat("Wohnung", "Monatlicher Mietpreis pro m2", 20, 0);
            var kauf = Inserat("Wohnung", "Kaufpreis", 1200000, 120);
            var unbekannt = Inserat("Schloss", "auf Anfrage", 1, 0, 0, "");

            Assert.False(ohneFlaeche.HasPreisProMonat || ohneFlaeche.HasFlaeche || ohneFlaeche.HasPreisProJahr);
            Assert.True(kauf.IsKaufen && !kauf.IsMiete && !kauf.HasPreisProMonat);
            // 1200000 / 120 m² = 10000 per m².
            Assert.Equal(10000, kauf.PreisProM2);
            Assert.Equal("Schloss", unbekannt.ObjektArtString);
            // An unknown object type keeps its text but maps to enum value 0 and counts as neither
            // rent nor purchase.
            Assert.Equal(0, (int)unbekannt.ObjektArtes);
            Assert.False(unbekannt.IsMiete || unbekannt.IsKaufen || unbekannt.HasFlaechenArt);
        }

        [Fact]
        public void RoomsDatesAndAttributesAreRead()
        {
            // The default room text "31/2" is read as 3.5.
            Assert.Equal(3.5f, Inserat("Wohnung", "Kaufpreis", 1, 1).Zimmer);
            // The two dates are one day apart and straddle the validity check: 2003-01-01 is
            // invalid, 2003-01-02 valid.
            var ohneZimmer = Inserat("Wohnung", "Kaufpreis", 1, 1, zimmer: DBNull.Value, datum: new DateTime(2003, 1, 1));
            var text = Inserat("Wohnung", "Kaufpreis", 1, 1, zimmer: "viele", datum: new DateTime(2003, 1, 2));

            Assert.True(ohneZimmer.HasZimmer);
            Assert.Equal(0f, ohneZimmer.Zimmer);
            Assert.False(ohneZimmer.HasValidDateTime);
            Assert.False(text.HasZimmer);
            Assert.True(text.HasValidDateTime);
            // The attribute list leaves out objektNeubau and objektBeschreibung and keeps room
            // text as given.
            Assert.DoesNotContain(text.Attribute, a => a.Desc == "objektNeubau" || a.Desc == "objektBeschreibung");
            Assert.Contains(text.Attribute, a => a.Desc == "objektZimmer" && a.Value == "viele");
        }

        [Fact]
        public void MunicipalityAndHouseFiguresOnEmptyAndFilledInput()
        {
            var dt = Listings();
            var auswahl = new GemeindeAuswahl { GemeindeNameAusgewaehlt = "Bern", GemeindeKantonAusgewaehlt = "BE" };
            // On an empty table every figure is 0 and the type list is empty; the title joins name
            // and canton with " KANTON ".
            var leer = new AnalyzeGemeinde(dt, auswahl);
            Assert.Equal("Bern KANTON BE", leer.Titel);
            Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { leer.anzahlObjekte, leer.MieteMedian, leer.MieteHoechsterWert, leer.KaufenDurchschnitt, leer.KaufenMedianProM2 });
            Assert.Empty(leer.ObjekteArtenUndAnzahl);

            Add(dt, "Wohnung", "Mietpreis pro Monat", 1000, 50);
            Add(dt, "Wohnung", "Mietpreis pro Monat", 2000, 0);
            Add(dt, "Wohnung", "Mietpreis pro Monat", 4000, 100);
            Add(dt, "Parkplatz", "Mietpreis pro Monat", 150, 0, 0, "Parkplatz");
            Add(dt, "Haus", "Kaufpreis", 900000, 150);
            var gemeinde = new AnalyzeGemeinde(dt, auswahl);
            // The parking rent 150 is left out of the municipality rents: lowest 1000, highest
            // 4000, median 2000, mean 7000 / 3 = 2333. The median per m² uses only rows with area,
            // 1000/50 = 20 and 4000/100 = 40, giving 30.
            Assert.Equal(new[] { 5, 1000, 4000, 2000, 2333, 30 }, new[] { gemeinde.anzahlObjekte, gemeinde.MieteTiefsterWert, gemeinde.MieteHoechsterWert, gemeinde.MieteMedian, gemeinde.MieteDurchschnitt, gemeinde.MieteMedianProM2 });
            // Types are counted over all five rows, the parking space and the house included.
            Assert.Equal(new[] { "Wohnungen (3)", "Parkplätze (1)", "Häuser (1)" }, gemeinde.ObjekteArtenUndAnzahl);
            // 900000 / 150 m² = 6000.
            Assert.Equal(6000, gemeinde.KaufenDurchschnittProM2);

            var haus = new AnalyzeHaus(dt, new HausAuswahl { IdHaus = 25 });
            // The house figures include the parking rent: sorted 150, 1000, 2000, 4000 give lowest
            // 150, highest 4000 and median (1000 + 2000) / 2 = 1500.
            Assert.Equal(new[] { 150, 4000, 1500, 900000 }, new[] { haus.MieteTiefsterWert, haus.MieteHoechsterWert, haus.MieteMedian, haus.KaufenMedian });
            Assert.Equal(0, new AnalyzeHaus(Listings(), new HausAuswahl()).KaufenHoechsterWert);
        }

        [Fact]
        public void MediansPercentilesAndAverages()
        {
            // Sorted [1, 2, 3] gives 2 and [1, 2, 2, 3] gives (2 + 2) / 2 = 2; [1, 4] yields 2,
            // not 2.5.
            Assert.Equal(2, Calculator.Median(new decimal[] { 3, 1, 2 }));
            Assert.Equal(2, Calculator.Median(new decimal[] { 1, 2, 3, 2 }));
            Assert.Equal(2, Calculator.Median(new decimal[] { 1, 4 }));
            // [1, 2, 2] averages 5 / 3 = 1.67, returned as 1; an empty array gives 0.
            Assert.Equal(1, Calculator.Durchschnitt(new[] { 1, 2, 2 }));
            Assert.Equal(0, Calculator.Durchschnitt(new int[0]));

            var werte = new List<int> { 400, 100, 300, 200 };
            // Sorted 100, 200, 300, 400 give (200 + 300) / 2 = 250.
            Assert.Equal(250, werte.Median());
            Assert.Equal(250, werte.Percentil(0.5f));
            // Percentiles interpolate linearly over the sorted list: 0.1 × 3 = 0.3 of the way from
            // 100 to 200 gives 130; 0 and 1 give the ends.
            Assert.Equal(new[] { 100, 130, 400 }, new[] { werte.Percentil(0f), werte.Percentil(0.1f), werte.Percentil(1f) });
            Assert.Equal(7, new[] { 7 }.Percentil(0.9f));
            Assert.Throws<InvalidOperationException>(() => new int[0].Percentil(0.5f));
        }

        [Fact]
        public void RegionsKeepOrderedCornersInTheirFile()
        {
            // A GUID in the file name keeps runs from sharing a file; the file is deleted right
            // after reading.
            Analyze_RegionDB.Path = Path.Combine(Path.GetTempPath(), "regionen-" + Guid.NewGuid() + ".xml");
            Analyze_RegionDB.Analyze_Regions = new List<Analyze_RegionElement>();
            Analyze_RegionDB.RegionInserats = new List<Analyze_InseratElement>();
            var region = new Analyze_RegionElement();
            // The X values are given larger first (8.0 then 7.0); after the round trip they come
            // back ordered 7.0 then 8.0.
            region.CreateNew(new Analyze_PointD { Point_X = 8.0, Point_Y = 47.0 }, new Analyze_PointD { Point_X = 7.0, Point_Y = 47.5 }, "Mittelland", "Ost");
            region.IsDownloaded = true;
            Analyze_RegionDB.Analyze_Regions.Add(region);

            Analyze_RegionController.WriteRegionsToFile();
            // DeleteRegions runs between writing and reading, so the region checked afterwards is
            // the one read from the file.
            Analyze_RegionController.DeleteRegions();
            Analyze_RegionController.ReadRegionsFromFile();
            File.Delete(Analyze_RegionDB.Path);

            Analyze_RegionElement back = Analyze_RegionDB.Analyze_Regions.Single();
            Assert.Equal(new[] { 7.0, 47.0, 8.0, 47.5 }, new[] { back.Point1.Point_X, back.Point1.Point_Y, back.Point2.Point_X, back.Point2.Point_Y });
            Assert.Equal(new[] { region.Analyze_RegionGUI, "Mittelland", "Ost" }, new[] { back.Analyze_RegionGUI, back.Analyze_RegionName, back.Analyze_RegionDesc });
            // IsDownloaded was set to true before writing but comes back false.
            Assert.False(back.IsDownloaded);
        }
    }
}
