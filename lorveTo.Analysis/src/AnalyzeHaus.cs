/*
 * Builds price statistics for a set of property listings supplied as a DataTable. The constructor
 * runs the whole pipeline at once: each row becomes an Analyze_InseratElement, and the elements
 * are split into rent and purchase lists sorted by price. Minimum, maximum, mean and median
 * prices, overall and per square metre, are then computed for each side, and finally one
 * price-sorted list is built per listing type. All results sit in public properties that are
 * filled before the constructor returns, and 0 stands in for every statistic whose source list is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace lorveTo.Analysis
{
  public class AnalyzeHaus
  {
    public String Title { get; set; }
    /// <summary>
    /// Every converted listing, in DataTable row order; the rent, purchase and per-type lists below
    /// are all drawn from this list.
    /// </summary>
    public List<Analyze_InseratElement> Objekte { get; set; }
    /// <summary>
    /// Set to the table's row count before conversion, so it equals Objekte.Count once the
    /// constructor has finished.
    /// </summary>
    public int anzahlObjekte { get; set; }

    /// <summary>
    /// Listings whose IsMiete flag is true, sorted ascending by Preis. A listing with both IsMiete
    /// and IsKaufen set appears here and in Kaufobjekte; one with neither flag set appears in
    /// neither list.
    /// </summary>
    public List<Analyze_InseratElement> Mietobjekte { get; set; }
    public List<Analyze_InseratElement> Kaufobjekte { get; set; }
    /// <summary>
    /// Each list from here down holds the listings of one ObjektArt, sorted ascending by Preis and
    /// filled by CreateEnumList. A listing whose ObjektArtes matches none of the types queried
    /// there lands in no per-type list.
    /// </summary>
    public List<Analyze_InseratElement> Wohnungen { get; set; }
    public List<Analyze_InseratElement> Attikas { get; set; }
    public List<Analyze_InseratElement> Maisonettes { get; set; }
    public List<Analyze_InseratElement> Bastelraums { get; set; }
    public List<Analyze_InseratElement> Terrassenwohnungs { get; set; }
    public List<Analyze_InseratElement> Hauses { get; set; }
    public List<Analyze_InseratElement> Gewerbeobjekts { get; set; }
    public List<Analyze_InseratElement> Villas { get; set; }
    public List<Analyze_InseratElement> Baulands { get; set; }
    public List<Analyze_InseratElement> Tiefgarages { get; set; }
    public List<Analyze_InseratElement> MoeblierteWohnungs { get; set; }
    public List<Analyze_InseratElement> Einzelgarages { get; set; }
    public List<Analyze_InseratElement> Reihenhauses { get; set; }
    public List<Analyze_InseratElement> Dachwohnungs { get; set; }
    public List<Analyze_InseratElement> Mehrfamilienhauses { get; set; }
    public List<Analyze_InseratElement> Doppeleinfamilienhauses { get; set; }
    public List<Analyze_InseratElement> Diverses { get; set; }
    public List<Analyze_InseratElement> Studios { get; set; }
    public List<Analyze_InseratElement> Parkplatzs { get; set; }
    public List<Analyze_InseratElement> Ferienwohnungs { get; set; }
    public List<Analyze_InseratElement> ParkplatzGarages { get; set; }
    public List<Analyze_InseratElement> Bauernhauses { get; set; }
    public List<Analyze_InseratElement> WGZimmers { get; set; }
    public List<Analyze_InseratElement> Terrassenhauses { get; set; }
    public List<Analyze_InseratElement> Ferienhauses { get; set; }
    public List<Analyze_InseratElement> Lofts { get; set; }
    public List<Analyze_InseratElement> Einzelzimmers { get; set; }
    public List<Analyze_InseratElement> Gewerbegrundstuecks { get; set; }
    public List<Analyze_InseratElement> Grundstuecks { get; set; }
    public List<Analyze_InseratElement> Stadthauses { get; set; }
    /// <summary>
    /// The rent statistics are computed over Mietobjekte. The per-square-metre pair uses only
    /// listings with HasPreisProM2 set, so it can be 0 while the plain price figures are not. A
    /// value of 0 also marks an empty source list, so it cannot be told apart from a real zero
    /// price.
    /// </summary>
    public int MieteHoechsterWert { get; set; }
    public int MieteTiefsterWert { get; set; }
    public int MieteMedian { get; set; }
    public int MieteDurchschnitt { get; set; }
    public int MieteDurchschnittProM2 { get; set; }
    public int MieteMedianProM2 { get; set; }
    /// <summary>
    /// Purchase counterparts of the rent statistics, computed the same way over Kaufobjekte.
    /// </summary>
    public int KaufenHoechsterWert { get; set; }
    public int KaufenTiefsterWert { get; set; }
    public int KaufenMedian { get; set; }
    public int KaufenDurchschnitt { get; set; }
    public int KaufenDurchschnittProM2 { get; set; }
    public int KaufenMedianProM2 { get; set; }
    private System.Data.DataTable ObjekteLong;
    private HausAuswahl Auswahl;

    /// <summary>
    /// All analysis happens here, so every public list and statistic is filled as soon as the
    /// object exists. The Objekte list must be created before Process, because ConvertRowToObjekte
    /// appends to it instead of creating it.
    /// </summary>
    public AnalyzeHaus(System.Data.DataTable objekteLong,
      HausAuswahl auswahl)
    {
      Objekte = new List<Analyze_InseratElement>();
      Auswahl = auswahl;
      ObjekteLong = objekteLong;
      Process();      
    }

    /// <summary>
    /// The order is required: conversion fills Objekte, the two split methods read it, and the
    /// statistics methods then read Mietobjekte and Kaufobjekte. Running the statistics first would
    /// enumerate null lists. CreateEnumList depends only on Objekte.
    /// </summary>
    private void Process()
    {
      this.ConvertRowToObjekte();
      this.createMietobjekte();
      this.createKaufObjekte();
      this.calculateMieteWerte();
      this.calculateKaufenWerte();
      this.CreateEnumList();
    }

    /// <summary>
    /// Fills the six rent figures from Mietobjekte. Each figure pair is guarded by a Count() check
    /// because Median indexes into its sorted list and Durchschnitt divides by the length, so both
    /// would throw on an empty list.
    /// </summary>
    private void calculateMieteWerte()
    {
      // These are deferred LINQ queries; each Count(), Min(), Max() or ToArray() below enumerates
      // Mietobjekte again.
      var ListObjekteMiete = from result in this.Mietobjekte
                             select result;
      var ListObjekteWerteMiete = from result in this.Mietobjekte
                                  select result.Preis;
      // Only listings with HasPreisProM2 set contribute here. For example, with three rentals of
      // which two carry a per-square-metre price, the ProM2 mean and median come from those two
      // values.
      var ListObjekteWerteProM2Miete = from result in this.Mietobjekte
                                       where result.HasPreisProM2 == true
                                       select result.PreisProM2;


      if (ListObjekteMiete.Count() > 0)
      {
        // Min and Max run over every rental's Preis. With prices 900, 1200 and 1500, the low is
        // 900 and the high is 1500.
        this.MieteTiefsterWert = ListObjekteMiete.Select(x => x.Preis).Min();
        this.MieteHoechsterWert = ListObjekteMiete.Select(x => x.Preis).Max();
      }
      else
      {
        this.MieteTiefsterWert = 0;
        this.MieteHoechsterWert = 0;
      }

      // This query has the same count as ListObjekteMiete above, so both guards take the same
      // branch.
      if (ListObjekteWerteMiete.Count() > 0)
      {
        this.MieteDurchschnitt = this.Durchschnitt(ListObjekteWerteMiete.ToArray());
        // Median expects decimals, so the int prices are converted first. Halving an odd sum then
        // keeps the fraction until Median rounds the result.
        Decimal[] ds = ListObjekteWerteMiete.Select(Convert.ToDecimal).ToArray();
        this.MieteMedian = this.Median(ds);
      }
      else
      {
        this.MieteDurchschnitt = 0;
        this.MieteMedian = 0;
      }

      // Guarded separately because the HasPreisProM2 filter can leave this query empty even when
      // Mietobjekte is not.
      if (ListObjekteWerteProM2Miete.Count() > 0)
      {
        this.MieteDurchschnittProM2 = this.Durchschnitt(ListObjekteWerteProM2Miete.ToArray());
        Decimal[] d = ListObjekteWerteProM2Miete.Select(Convert.ToDecimal).ToArray();
        this.MieteMedianProM2 = this.Median(d);
      }
      else
      {
        this.MieteDurchschnittProM2 = 0;
        this.MieteMedianProM2 = 0;
      }

    }

    /// <summary>
    /// Mirrors calculateMieteWerte step by step for Kaufobjekte, writing the Kaufen properties
    /// instead.
    /// </summary>
    private void calculateKaufenWerte()
    {
      var ListObjekteKaufen = from result in this.Kaufobjekte
                              select result;
      var ListObjekteWerteKaufen = from result in this.Kaufobjekte
                                   select result.Preis;
      // As on the rent side, only purchase listings with HasPreisProM2 set feed the
      // per-square-metre mean and median.
      var ListObjekteWerteProM2Kaufen = from result in this.Kaufobjekte
                                       where result.HasPreisProM2 == true
                                       select result.PreisProM2;


      if (ListObjekteKaufen.Count() > 0)
      {
        this.KaufenTiefsterWert = ListObjekteKaufen.Select(x => x.Preis).Min();
        this.KaufenHoechsterWert = ListObjekteKaufen.Select(x => x.Preis).Max();
      }
      else
      {
        this.KaufenTiefsterWert = 0;
        this.KaufenHoechsterWert = 0;
      }

      if (ListObjekteWerteKaufen.Count() > 0)
      {
        this.KaufenDurchschnitt = this.Durchschnitt(ListObjekteWerteKaufen.ToArray());
        Decimal[] ds = ListObjekteWerteKaufen.Select(Convert.ToDecimal).ToArray();
        this.KaufenMedian = this.Median(ds);
      }
      else
      {
        this.KaufenDurchschnitt = 0;
        this.KaufenMedian = 0;
      }

      // Guarded separately because the HasPreisProM2 filter can empty this query even when
      // Kaufobjekte has entries.
      if (ListObjekteWerteProM2Kaufen.Count() > 0)
      {
        this.KaufenDurchschnittProM2 = this.Durchschnitt(ListObjekteWerteProM2Kaufen.ToArray());
        Decimal[] d = ListObjekteWerteProM2Kaufen.Select(Convert.ToDecimal).ToArray();
        this.KaufenMedianProM2 = this.Median(d);
      }
      else
      {
        this.KaufenDurchschnittProM2 = 0;
        this.KaufenMedianProM2 = 0;
      }

    }

    /// <summary>
    /// Sorts a copy of the values, then averages the two middle elements, which coincide when the
    /// count is odd. The input must be non-empty, or the indexing throws.
    /// </summary>
    private int Median(decimal[] xs)
    {
      var ys = xs.OrderBy(x => x).ToList();
      // With four values, mid is 1.5, so the next line reads indexes 1 and 2. With five values,
      // mid is 2.0, and both casts give index 2.
      double mid = (ys.Count - 1) / 2.0;
      // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the even
      // neighbour. For example, 100 and 201 give 150.5, which becomes 150, while 100 and 203 give
      // 151.5, which becomes 152.
      return Convert.ToInt32((ys[(int)(mid)] + ys[(int)(mid + 0.5)]) / 2);
    }

    /// <summary>
    /// Integer mean of the values. The input must be non-empty, because an empty array makes the
    /// final division divide by zero.
    /// </summary>
    private int Durchschnitt(int[] xs)
    {
      var Anzahl = xs.Length;
      // The sum is accumulated in a long so that many large int prices cannot overflow before the
      // division.
      long Rel = 0;
      for (var i = 0; i < Anzahl; i++)
      {
        Rel = Rel + xs[i];
      }
      // Long division truncates toward zero, so 100 and 101 give 201 / 2 = 100. The mean of int
      // values always lies within int range, so the cast back cannot overflow.
      return (int)(Rel / Anzahl);
    }

    /// <summary>
    /// Builds one list per listing type by filtering Objekte on ObjektArtes and sorting by Preis.
    /// OrderBy is a stable sort, so listings with equal prices keep their row order. Each query
    /// reads all of Objekte, so the cost grows with the number of types times the number of
    /// listings.
    /// </summary>
    private void CreateEnumList()
    {


      this.Attikas = new List<Analyze_InseratElement>();
      // Each assignment in this method replaces the freshly created empty list with the query
      // result, so an unmatched type still ends up with an empty list rather than null.
      this.Attikas = (from result in this.Objekte
                      where result.ObjektArtes == ObjektArt.Attika
                      orderby result.Preis
                      select result).ToList<Analyze_InseratElement>();


      this.Wohnungen = new List<Analyze_InseratElement>();
      this.Wohnungen = (from result in this.Objekte
                        where result.ObjektArtes == ObjektArt.Wohnung
                        orderby result.Preis
                        select result).ToList<Analyze_InseratElement>();

      this.Gewerbeobjekts = new List<Analyze_InseratElement>();
      this.Gewerbeobjekts = (from result in this.Objekte
                             where result.ObjektArtes == ObjektArt.Gewerbeobjekt
                             orderby result.Preis
                             select result).ToList<Analyze_InseratElement>();

      this.Villas = new List<Analyze_InseratElement>();
      this.Villas = (from result in this.Objekte
                     where result.ObjektArtes == ObjektArt.Villa
                     orderby result.Preis
                     select result).ToList<Analyze_InseratElement>();

      this.Baulands = new List<Analyze_InseratElement>();
      this.Baulands = (from result in this.Objekte
                       where result.ObjektArtes == ObjektArt.Bauland
                       orderby result.Preis
                       select result).ToList<Analyze_InseratElement>();


      this.Tiefgarages = new List<Analyze_InseratElement>();
      this.Tiefgarages = (from result in this.Objekte
                          where result.ObjektArtes == ObjektArt.Tiefgarage
                          orderby result.Preis
                          select result).ToList<Analyze_InseratElement>();


      this.MoeblierteWohnungs = new List<Analyze_InseratElement>();
      // The enum member name contains an umlaut, while the property spells the same word with
      // "oe".
      this.MoeblierteWohnungs = (from result in this.Objekte
                                 where result.ObjektArtes == ObjektArt.MöblierteWohnung
                                 orderby result.Preis
                                 select result).ToList<Analyze_InseratElement>();



      this.Einzelgarages = new List<Analyze_InseratElement>();
      this.Einzelgarages = (from result in this.Objekte
                            where result.ObjektArtes == ObjektArt.Einzelgarage
                            orderby result.Preis
                            select result).ToList<Analyze_InseratElement>();

      this.Reihenhauses = new List<Analyze_InseratElement>();
      this.Reihenhauses = (from result in this.Objekte
                           where result.ObjektArtes == ObjektArt.Reihenhaus
                           orderby result.Preis
                           select result).ToList<Analyze_InseratElement>();

      this.Dachwohnungs = new List<Analyze_InseratElement>();
      this.Dachwohnungs = (from result in this.Objekte
                           where result.ObjektArtes == ObjektArt.Dachwohnung
                           orderby result.Preis
                           select result).ToList<Analyze_InseratElement>();

      this.Mehrfamilienhauses = new List<Analyze_InseratElement>();
      this.Mehrfamilienhauses = (from result in this.Objekte
                                 where result.ObjektArtes == ObjektArt.Mehrfamilienhaus
                                 orderby result.Preis
                                 select result).ToList<Analyze_InseratElement>();


      this.Doppeleinfamilienhauses = new List<Analyze_InseratElement>();
      this.Doppeleinfamilienhauses = (from result in this.Objekte
                                      where result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus
                                      orderby result.Preis
                                      select result).ToList<Analyze_InseratElement>();


      this.Diverses = new List<Analyze_InseratElement>();
      this.Diverses = (from result in this.Objekte
                       where result.ObjektArtes == ObjektArt.Diverses
                       orderby result.Preis
                       select result).ToList<Analyze_InseratElement>();

      this.Studios = new List<Analyze_InseratElement>();
      this.Studios = (from result in this.Objekte
                      where result.ObjektArtes == ObjektArt.Studio
                      orderby result.Preis
                      select result).ToList<Analyze_InseratElement>();

      this.Parkplatzs = new List<Analyze_InseratElement>();
      this.Parkplatzs = (from result in this.Objekte
                         where result.ObjektArtes == ObjektArt.Parkplatz
                         orderby result.Preis
                         select result).ToList<Analyze_InseratElement>();

      this.Ferienwohnungs = new List<Analyze_InseratElement>();
      this.Ferienwohnungs = (from result in this.Objekte
                             where result.ObjektArtes == ObjektArt.Ferienwohnung
                             orderby result.Preis
                             select result).ToList<Analyze_InseratElement>();

      this.ParkplatzGarages = new List<Analyze_InseratElement>();
      this.ParkplatzGarages = (from result in this.Objekte
                               where result.ObjektArtes == ObjektArt.ParkplatzGarage
                               orderby result.Preis
                               select result).ToList<Analyze_InseratElement>();


      this.Bauernhauses = new List<Analyze_InseratElement>();
      this.Bauernhauses = (from result in this.Objekte
                           where result.ObjektArtes == ObjektArt.Bauernhaus
                           orderby result.Preis
                           select result).ToList<Analyze_InseratElement>();


      this.WGZimmers = new List<Analyze_InseratElement>();
      this.WGZimmers = (from result in this.Objekte
                        where result.ObjektArtes == ObjektArt.WGZimmer
                        orderby result.Preis
                        select result).ToList<Analyze_InseratElement>();

      this.Terrassenhauses = new List<Analyze_InseratElement>();
      this.Terrassenhauses = (from result in this.Objekte
                              where result.ObjektArtes == ObjektArt.Terrassenhaus
                              orderby result.Preis
                              select result).ToList<Analyze_InseratElement>();


      this.Terrassenwohnungs = new List<Analyze_InseratElement>();
      this.Terrassenwohnungs = (from result in this.Objekte
                                where result.ObjektArtes == ObjektArt.Terrassenwohnung
                                orderby result.Preis
                                select result).ToList<Analyze_InseratElement>();

      this.Ferienhauses = new List<Analyze_InseratElement>();
      this.Ferienhauses = (from result in this.Objekte
                           where result.ObjektArtes == ObjektArt.Ferienhaus
                           orderby result.Preis
                           select result).ToList<Analyze_InseratElement>();

      this.Lofts = new List<Analyze_InseratElement>();
      this.Lofts = (from result in this.Objekte
                    where result.ObjektArtes == ObjektArt.Loft
                    orderby result.Preis
                    select result).ToList<Analyze_InseratElement>();


      this.Einzelzimmers = new List<Analyze_InseratElement>();
      this.Einzelzimmers = (from result in this.Objekte
                            where result.ObjektArtes == ObjektArt.Einzelzimmer
                            orderby result.Preis
                            select result).ToList<Analyze_InseratElement>();

      this.Gewerbegrundstuecks = new List<Analyze_InseratElement>();
      // The Gewerbegrundstück and Grundstück queries test separate enum members, so a listing
      // lands in only one of these two lists.
      this.Gewerbegrundstuecks = (from result in this.Objekte
                                  where result.ObjektArtes == ObjektArt.Gewerbegrundstück
                                  orderby result.Preis
                                  select result).ToList<Analyze_InseratElement>();

      this.Grundstuecks = new List<Analyze_InseratElement>();
      this.Grundstuecks = (from result in this.Objekte
                           where result.ObjektArtes == ObjektArt.Grundstück
                           orderby result.Preis
                           select result).ToList<Analyze_InseratElement>();

      this.Stadthauses = new List<Analyze_InseratElement>();
      this.Stadthauses = (from result in this.Objekte
                          where result.ObjektArtes == ObjektArt.Stadthaus
                          orderby result.Preis
                          select result).ToList<Analyze_InseratElement>();

      this.Maisonettes = new List<Analyze_InseratElement>();
      this.Maisonettes = (from result in this.Objekte
                          where result.ObjektArtes == ObjektArt.Maisonette
                          orderby result.Preis
                          select result).ToList<Analyze_InseratElement>();

      this.Bastelraums = new List<Analyze_InseratElement>();
      this.Bastelraums = (from result in this.Objekte
                          where result.ObjektArtes == ObjektArt.Bastelraum
                          orderby result.Preis
                          select result).ToList<Analyze_InseratElement>();

      this.Hauses = new List<Analyze_InseratElement>();
      this.Hauses = (from result in this.Objekte
                     where result.ObjektArtes == ObjektArt.Haus
                     orderby result.Preis
                     select result).ToList<Analyze_InseratElement>();


    }

    /// <summary>
    /// Converts every DataRow into an Analyze_InseratElement, always using the
    /// InseratElementLaenge.Short form, and appends it to Objekte in table order.
    /// </summary>
    private void ConvertRowToObjekte()
    {
      this.anzahlObjekte = this.ObjekteLong.Rows.Count;
      foreach (DataRow row in this.ObjekteLong.Rows)
      {
        this.Objekte.Add(new Analyze_InseratElement(row, InseratElementLaenge.Short));
      }
    }


    /// <summary>
    /// Selects the listings flagged IsMiete and sorts them ascending by Preis, so the first element
    /// holds the lowest rent.
    /// </summary>
    private void createMietobjekte()
    {
      this.Mietobjekte = new List<Analyze_InseratElement>();
      var Liste = (from result in this.Objekte
                   where result.IsMiete == true
                   orderby result.Preis
                   select result);
      this.Mietobjekte = Liste.ToList<Analyze_InseratElement>();
    }

    /// <summary>
    /// Purchase counterpart of createMietobjekte, selecting listings flagged IsKaufen and sorting
    /// them by Preis.
    /// </summary>
    private void createKaufObjekte()
    {
      this.Kaufobjekte = new List<Analyze_InseratElement>();
      var Liste = (from result in this.Objekte
                   where result.IsKaufen == true
                   orderby result.Preis
                   select result);
      this.Kaufobjekte = Liste.ToList<Analyze_InseratElement>();
    }


    /// <summary>
    /// Writes the object counts and the rent statistics to the console. Purchase statistics are not
    /// printed. It needs Process to have run first, because it reads Mietobjekte and Kaufobjekte.
    /// </summary>
    private void print()
    {
      Console.WriteLine("ANZAHL OBJEKTE: " + this.Objekte.Count.ToString());
      Console.WriteLine("ANZAHL MIETOBJEKTE: " + this.Mietobjekte.Count.ToString());
      Console.WriteLine("ANZAHL KAUFOBJEKTE: " + this.Kaufobjekte.Count.ToString());
      Console.WriteLine("TIEFSTER PREIS MIETE: " + this.MieteTiefsterWert.ToString());
      Console.WriteLine("HOECHSTER WERT MIETE: " + this.MieteHoechsterWert.ToString());
      Console.WriteLine("DURCHSCHNITT MIETE: " + this.MieteDurchschnitt.ToString());
      Console.WriteLine("MEDIAN MIETE: " + this.MieteMedian.ToString());
      Console.WriteLine("MieteDurchschnittProM2: " + this.MieteDurchschnittProM2.ToString());
      Console.WriteLine("MieteMedianProM2: " + this.MieteMedianProM2.ToString());


    }
  }
}
