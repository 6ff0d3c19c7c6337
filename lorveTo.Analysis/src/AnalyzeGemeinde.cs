/*
 * Computes listing statistics for one selected municipality from a table of short listing rows.
 * The constructor turns each row into an Analyze_InseratElement and then runs Process, which fills
 * every derived list and figure in a fixed order. The rent and purchase subsets are built first
 * because the two calculate methods read only those subsets. Each property type gets its own list,
 * sorted by price. A label with its count is added for each type that has at least one listing.
 * Rent and purchase figures each get a minimum, a maximum, an integer average and a median, both
 * for total price and for price per square metre. Every figure falls back to 0 when its subset is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace lorveTo.Analysis
{

    public class AnalyzeGemeinde
    {
        /// <summary>
        /// The selection passed to the constructor; the code here reads it only to build Titel.
        /// </summary>
        private GemeindeAuswahl Gemeindeauswahl;

        /// <summary>
        /// Set by createTitel as the municipality name, the literal " KANTON ", then the canton
        /// name.
        /// </summary>
        public string Titel { get; set; }

        /// <summary>
        /// Every converted row in table order, unfiltered; all other lists are derived from it.
        /// </summary>
        public List<Analyze_InseratElement> Objekte { get; set; }
        /// <summary>
        /// Display labels such as "Villas (3)", added only for types with at least one listing, in
        /// the order CreateEnumList checks them rather than in row order.
        /// </summary>
        public List<string> ObjekteArtenUndAnzahl { get; set; }

        /// <summary>
        /// Number of rows converted, equal to Objekte.Count after the constructor has run.
        /// </summary>
        public int anzahlObjekte { get; set; }

        /// <summary>
        /// Rent listings, sorted ascending by Preis, excluding the four parking and garage types.
        /// </summary>
        public List<Analyze_InseratElement> Mietobjekte { get; set; }
        /// <summary>
        /// Purchase listings, sorted ascending by Preis, with no type excluded.
        /// </summary>
        public List<Analyze_InseratElement> Kaufobjekte { get; set; }
        /// <summary>
        /// Each list from here to Stadthauses holds the listings of exactly one ObjektArt,
        /// ascending by Preis; a listing whose type is not tested in CreateEnumList appears in none
        /// of them.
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
        /// The rent figures are filled from Mietobjekte by calculateMieteWerte and are 0 when no
        /// rent listing exists.
        /// </summary>
        public int MieteHoechsterWert { get; set; }
        public int MieteTiefsterWert { get; set; }
        public int MieteMedian { get; set; }
        public int MieteDurchschnitt { get; set; }

        /// <summary>
        /// Built only from rent listings with HasPreisProM2, so this can be 0 while the total-price
        /// figures are not.
        /// </summary>
        public int MieteDurchschnittProM2 { get; set; }
        public int MieteMedianProM2 { get; set; }

        /// <summary>
        /// The purchase figures mirror the rent figures but are filled from Kaufobjekte by
        /// calculateKaufenWerte.
        /// </summary>
        public int KaufenHoechsterWert { get; set; }
        public int KaufenTiefsterWert { get; set; }
        public int KaufenMedian { get; set; }
        public int KaufenDurchschnitt { get; set; }

        /// <summary>
        /// Built only from purchase listings with HasPreisProM2, so this can be 0 while the
        /// total-price figures are not.
        /// </summary>
        public int KaufenDurchschnittProM2 { get; set; }
        public int KaufenMedianProM2 { get; set; }

        /// <summary>
        /// Does all the work at construction, so every public property is filled when the
        /// constructor returns.
        /// </summary>
        public AnalyzeGemeinde(DataTable objekteShort, GemeindeAuswahl gemeindeauswahl)
        {


            // Stored before Process runs because createTitel reads it.
            this.Gemeindeauswahl = gemeindeauswahl;

            Objekte = new List<Analyze_InseratElement>();
            // Created here because CreateEnumList only appends to this list and never creates it.
            ObjekteArtenUndAnzahl = new List<string>();

            // Objekte must be filled before Process, since every later query reads it.
            ConvertRowToObjekte(objekteShort);

            Process();

        }
        /// <summary>
        /// The order matters: both calculate methods read Mietobjekte and Kaufobjekte, so the two
        /// create methods must run before them. CreateEnumList depends only on Objekte.
        /// </summary>
        private void Process()
        {
            createTitel();
            createMietobjekte();
            createKaufObjekte();

            CreateEnumList();
            calculateMieteWerte();
            calculateKaufenWerte();
        }
        private void createTitel()
        {
            Titel = Gemeindeauswahl.GemeindeNameAusgewaehlt + " KANTON " + Gemeindeauswahl.GemeindeKantonAusgewaehlt;
        }
        /// <summary>
        /// Each row is converted with the Short length, and the resulting Objekte keep the table's
        /// row order.
        /// </summary>
        private void ConvertRowToObjekte(DataTable objekteShort)
        {


            foreach (var row in objekteShort.Rows)
            {


                // The cast is needed because DataRowCollection enumerates its items as object.
                Analyze_InseratElement prev = new Analyze_InseratElement((DataRow)row, InseratElementLaenge.Short);

                Objekte.Add(prev);
            }
            this.anzahlObjekte = Objekte.Count;
        }
        /// <summary>
        /// Keeps listings flagged IsMiete, drops Einzelgarage, Parkplatz, Tiefgarage and
        /// ParkplatzGarage, and sorts by Preis. The parking prices are kept out of the rent
        /// statistics this way.
        /// </summary>
        private void createMietobjekte()
        {

            this.Mietobjekte = new List<Analyze_InseratElement>();

            // The query is deferred; it runs only when ToList is called below.
            var result1 = from result in Objekte
                          where result.IsMiete
                              && result.ObjektArtes != ObjektArt.Einzelgarage
                              && result.ObjektArtes != ObjektArt.Parkplatz
                              && result.ObjektArtes != ObjektArt.Tiefgarage
                              && result.ObjektArtes != ObjektArt.ParkplatzGarage

                          orderby result.Preis

                          select result;

            Mietobjekte = result1.ToList();
        }
        /// <summary>
        /// Keeps every listing flagged IsKaufen, parking types included, so purchase statistics
        /// cover all property types.
        /// </summary>
        private void createKaufObjekte()
        {
            this.Kaufobjekte = new List<Analyze_InseratElement>();

            var result1 = from result in Objekte
                          where result.IsKaufen

                          orderby result.Preis

                          select result;

            Kaufobjekte = result1.ToList();
        }
        /// <summary>
        /// Builds one list per property type with an exact equality filter on ObjektArtes, each
        /// sorted by Preis. After each list is built, a label with its count is added only if the
        /// list is not empty. A listing can appear in at most one of these lists.
        /// </summary>
        private void CreateEnumList()
        {

            Attikas = new List<Analyze_InseratElement>();
            Attikas = (from result in Objekte
                       where result.ObjektArtes == ObjektArt.Attika
                       orderby result.Preis
                       select result).ToList();
            // Only non-empty types get a label, so ObjekteArtenUndAnzahl may be shorter than the
            // number of types checked here.
            if (Attikas.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Attikas ({0})", Attikas.Count));

            Wohnungen = new List<Analyze_InseratElement>();
            Wohnungen = (from result in Objekte
                         where result.ObjektArtes == ObjektArt.Wohnung
                         orderby result.Preis
                         select result).ToList();
            // Unlike the other labels, this count uses the "N0" format. It gets a group separator
            // that depends on the current culture, for example 1234 shows as "1,234" under en-US.
            if (Wohnungen.Count > 0) ObjekteArtenUndAnzahl.Add("Wohnungen (" + Wohnungen.Count.ToString("N0") + ")");

            Gewerbeobjekts = new List<Analyze_InseratElement>();
            Gewerbeobjekts = (from result in Objekte
                              where result.ObjektArtes == ObjektArt.Gewerbeobjekt
                              orderby result.Preis
                              select result).ToList();
            if (Gewerbeobjekts.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Gewerbeobjekte ({0})", Gewerbeobjekts.Count));

            Villas = new List<Analyze_InseratElement>();
            Villas = (from result in Objekte
                      where result.ObjektArtes == ObjektArt.Villa
                      orderby result.Preis
                      select result).ToList();
            if (Villas.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Villas ({0})", Villas.Count));

            Baulands = new List<Analyze_InseratElement>();
            Baulands = (from result in Objekte
                        where result.ObjektArtes == ObjektArt.Bauland
                        orderby result.Preis
                        select result).ToList();
            if (Baulands.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Bauländer ({0})", Baulands.Count));

            // Parking types still get their own lists and labels here, even though
            // createMietobjekte leaves them out of the rent statistics.
            Tiefgarages = new List<Analyze_InseratElement>();
            Tiefgarages = (from result in Objekte
                           where result.ObjektArtes == ObjektArt.Tiefgarage
                           orderby result.Preis
                           select result).ToList();
            if (Tiefgarages.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Tiefgaragen ({0})", Tiefgarages.Count));

            MoeblierteWohnungs = new List<Analyze_InseratElement>();
            MoeblierteWohnungs = (from result in Objekte
                                  where result.ObjektArtes == ObjektArt.MöblierteWohnung
                                  orderby result.Preis
                                  select result).ToList();
            if (MoeblierteWohnungs.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Moeblierte Wohnungen ({0})", MoeblierteWohnungs.Count));

            Einzelgarages = new List<Analyze_InseratElement>();
            Einzelgarages = (from result in Objekte
                             where result.ObjektArtes == ObjektArt.Einzelgarage
                             orderby result.Preis
                             select result).ToList();
            if (Einzelgarages.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Einzelgaragen ({0})", Einzelgarages.Count));

            Reihenhauses = new List<Analyze_InseratElement>();
            Reihenhauses = (from result in Objekte
                            where result.ObjektArtes == ObjektArt.Reihenhaus
                            orderby result.Preis
                            select result).ToList();
            if (Reihenhauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Reihenhäuser ({0})", Reihenhauses.Count));

            Dachwohnungs = new List<Analyze_InseratElement>();
            Dachwohnungs = (from result in Objekte
                            where result.ObjektArtes == ObjektArt.Dachwohnung
                            orderby result.Preis
                            select result).ToList();
            if (Dachwohnungs.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Dachwohnungen ({0})", Dachwohnungs.Count));

            Mehrfamilienhauses = new List<Analyze_InseratElement>();
            Mehrfamilienhauses = (from result in Objekte
                                  where result.ObjektArtes == ObjektArt.Mehrfamilienhaus
                                  orderby result.Preis
                                  select result).ToList();
            if (Mehrfamilienhauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Mehrfamilienhäuser ({0})", Mehrfamilienhauses.Count));

            Doppeleinfamilienhauses = new List<Analyze_InseratElement>();
            Doppeleinfamilienhauses = (from result in Objekte
                                       where result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus
                                       orderby result.Preis
                                       select result).ToList();
            if (Doppeleinfamilienhauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Doppeleinfamilienhäuser ({0})", Doppeleinfamilienhauses.Count));

            Diverses = new List<Analyze_InseratElement>();
            Diverses = (from result in Objekte
                        where result.ObjektArtes == ObjektArt.Diverses
                        orderby result.Preis
                        select result).ToList();
            if (Diverses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Diverse ({0})", Diverses.Count));

            Studios = new List<Analyze_InseratElement>();
            Studios = (from result in Objekte
                       where result.ObjektArtes == ObjektArt.Studio
                       orderby result.Preis
                       select result).ToList();
            if (Studios.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Studios ({0})", Studios.Count));

            Parkplatzs = new List<Analyze_InseratElement>();
            Parkplatzs = (from result in Objekte
                          where result.ObjektArtes == ObjektArt.Parkplatz
                          orderby result.Preis
                          select result).ToList();
            if (Parkplatzs.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Parkplätze ({0})", Parkplatzs.Count));

            Ferienwohnungs = new List<Analyze_InseratElement>();
            Ferienwohnungs = (from result in Objekte
                              where result.ObjektArtes == ObjektArt.Ferienwohnung
                              orderby result.Preis
                              select result).ToList();
            if (Ferienwohnungs.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Ferienwohnungen ({0})", Ferienwohnungs.Count));

            ParkplatzGarages = new List<Analyze_InseratElement>();
            ParkplatzGarages = (from result in Objekte
                                where result.ObjektArtes == ObjektArt.ParkplatzGarage
                                orderby result.Preis
                                select result).ToList();
            if (ParkplatzGarages.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Parkplätze & Garagen ({0})", ParkplatzGarages.Count));

            Bauernhauses = new List<Analyze_InseratElement>();
            Bauernhauses = (from result in Objekte
                            where result.ObjektArtes == ObjektArt.Bauernhaus
                            orderby result.Preis
                            select result).ToList();
            if (Bauernhauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Bauernhäuser ({0})", Bauernhauses.Count));

            WGZimmers = new List<Analyze_InseratElement>();
            WGZimmers = (from result in Objekte
                         where result.ObjektArtes == ObjektArt.WGZimmer
                         orderby result.Preis
                         select result).ToList();
            if (WGZimmers.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("WG-Zimmer ({0})", WGZimmers.Count));

            Terrassenhauses = new List<Analyze_InseratElement>();
            Terrassenhauses = (from result in Objekte
                               where result.ObjektArtes == ObjektArt.Terrassenhaus
                               orderby result.Preis
                               select result).ToList();
            if (Terrassenhauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Terrassenhäuser ({0})", Terrassenhauses.Count));

            Terrassenwohnungs = new List<Analyze_InseratElement>();
            Terrassenwohnungs = (from result in Objekte
                                 where result.ObjektArtes == ObjektArt.Terrassenwohnung
                                 orderby result.Preis
                                 select result).ToList();
            if (Terrassenwohnungs.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Terrassenwohnungen ({0})", Terrassenwohnungs.Count));

            Ferienhauses = new List<Analyze_InseratElement>();
            Ferienhauses = (from result in Objekte
                            where result.ObjektArtes == ObjektArt.Ferienhaus
                            orderby result.Preis
                            select result).ToList();
            if (Ferienhauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Ferienhäusers ({0})", Ferienhauses.Count));

            Lofts = new List<Analyze_InseratElement>();
            Lofts = (from result in Objekte
                     where result.ObjektArtes == ObjektArt.Loft
                     orderby result.Preis
                     select result).ToList();
            if (Lofts.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Lofts ({0})", Lofts.Count));

            Einzelzimmers = new List<Analyze_InseratElement>();
            Einzelzimmers = (from result in Objekte
                             where result.ObjektArtes == ObjektArt.Einzelzimmer
                             orderby result.Preis
                             select result).ToList();
            if (Einzelzimmers.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Einzelzimmer ({0})", Einzelzimmers.Count));

            Gewerbegrundstuecks = new List<Analyze_InseratElement>();
            Gewerbegrundstuecks = (from result in Objekte
                                   where result.ObjektArtes == ObjektArt.Gewerbegrundstück
                                   orderby result.Preis
                                   select result).ToList();
            if (Gewerbegrundstuecks.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Gewerbegrundstuecke ({0})", Gewerbegrundstuecks.Count));

            Grundstuecks = new List<Analyze_InseratElement>();
            Grundstuecks = (from result in Objekte
                            where result.ObjektArtes == ObjektArt.Grundstück
                            orderby result.Preis
                            select result).ToList();
            if (Grundstuecks.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Grundstuecke ({0})", Grundstuecks.Count));

            Stadthauses = new List<Analyze_InseratElement>();
            Stadthauses = (from result in Objekte
                           where result.ObjektArtes == ObjektArt.Stadthaus
                           orderby result.Preis
                           select result).ToList();
            if (Stadthauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Stadthäuser ({0})", Stadthauses.Count));

            Maisonettes = new List<Analyze_InseratElement>();
            Maisonettes = (from result in Objekte
                           where result.ObjektArtes == ObjektArt.Maisonette
                           orderby result.Preis
                           select result).ToList();
            if (Maisonettes.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Maisonettes ({0})", Maisonettes.Count));


            Bastelraums = new List<Analyze_InseratElement>();
            Bastelraums = (from result in Objekte
                           where result.ObjektArtes == ObjektArt.Bastelraum
                           orderby result.Preis
                           select result).ToList();
            if (Bastelraums.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Bastelräume ({0})", Bastelraums.Count));


            Hauses = new List<Analyze_InseratElement>();
            Hauses = (from result in Objekte
                      where result.ObjektArtes == ObjektArt.Haus
                      orderby result.Preis
                      select result).ToList();
            if (Hauses.Count > 0) ObjekteArtenUndAnzahl.Add(string.Format("Häuser ({0})", Hauses.Count));
        }


        /// <summary>
        /// Finds the lowest and highest Preis, the truncated average and the median of the rent
        /// listings. It also finds the average and median of PreisProM2 over those rent listings
        /// that have one. Any group with no values gets 0 for both of its figures.
        /// </summary>
        private void calculateMieteWerte()
        {
            // All three queries are deferred, so each Count or ToArray call enumerates Mietobjekte
            // again.
            var objekte = from result in Mietobjekte
                          select result;

            var alleWerte = from result in Mietobjekte
                            select result.Preis;

            // Only listings with HasPreisProM2 are counted, so this set can be smaller than
            // alleWerte or empty.
            var alleWerteProM2 = from result in Mietobjekte
                                 where result.HasPreisProM2
                                 select result.PreisProM2;

            // The guard is needed because Min and Max throw on an empty sequence.
            if (objekte.Count() > 0)
            {
                this.MieteTiefsterWert = objekte.Select(x => x.Preis).Min();
                this.MieteHoechsterWert = objekte.Select(x => x.Preis).Max();

            }
            else { this.MieteTiefsterWert = 0; this.MieteHoechsterWert = 0; }



            // The guard also protects the helpers: Durchschnitt would divide by zero and Median
            // would index an empty list.
            if (alleWerte.Count() > 0)
            {
                this.MieteDurchschnitt = Durchschnitt(alleWerte.ToArray());

                // Median works on decimals, so each integer price is converted first. The mean of
                // the two middle values can then hold its half, for example 100.5.
                decimal[] werte = alleWerte.Select(Convert.ToDecimal).ToArray();
                this.MieteMedian = Median(werte);



            }
            else { this.MieteDurchschnitt = 0; this.MieteMedian = 0; }

            // Rent listings without a per-square-metre price do not count toward these two
            // figures.
            if (alleWerteProM2.Count() > 0)
            {
                this.MieteDurchschnittProM2 = Durchschnitt(alleWerteProM2.ToArray());


                decimal[] werte = alleWerteProM2.Select(Convert.ToDecimal).ToArray();
                this.MieteMedianProM2 = Median(werte);


            }
            else { this.MieteDurchschnittProM2 = 0; this.MieteMedianProM2 = 0; }


        }
        /// <summary>
        /// Works the same way as calculateMieteWerte but reads Kaufobjekte, which includes parking
        /// listings.
        /// </summary>
        private void calculateKaufenWerte()
        {
            var objekte = from result in Kaufobjekte
                          select result;

            var alleWerte = from result in Kaufobjekte
                            select result.Preis;

            var alleWerteProM2 = from result in Kaufobjekte
                                 where result.HasPreisProM2
                                 select result.PreisProM2;

            // The guard is needed because Min and Max throw on an empty sequence.
            if (objekte.Count() > 0)
            {
                this.KaufenTiefsterWert = objekte.Select(x => x.Preis).Min();
                this.KaufenHoechsterWert = objekte.Select(x => x.Preis).Max();

            }
            else { this.KaufenTiefsterWert = 0; this.KaufenHoechsterWert = 0; }



            // The guard keeps Durchschnitt from dividing by zero and Median from indexing an empty
            // list.
            if (alleWerte.Count() > 0)
            {
                this.KaufenDurchschnitt = Durchschnitt(alleWerte.ToArray());

                decimal[] werte = alleWerte.Select(Convert.ToDecimal).ToArray();
                this.KaufenMedian = Median(werte);



            }
            else { this.KaufenDurchschnitt = 0; this.KaufenMedian = 0; }

            // Only purchase listings with HasPreisProM2 are counted here.
            if (alleWerteProM2.Count() > 0)
            {
                this.KaufenDurchschnittProM2 = Durchschnitt(alleWerteProM2.ToArray());



                decimal[] werte = alleWerteProM2.Select(Convert.ToDecimal).ToArray();
                this.KaufenMedianProM2 = Median(werte);



            }
            else { this.KaufenDurchschnittProM2 = 0; this.KaufenMedianProM2 = 0; }
        }


        /// <summary>
        /// Sorts the values and averages the two middle ones; for an odd count both indices are the
        /// same element. For five values, mid is 2.0, so the code reads index 2 and index 2 (2.5
        /// truncates to 2). For four values, mid is 1.5, so it reads indices 1 and 2. The input
        /// must not be empty, because ys[0] would then throw.
        /// </summary>
        private int Median(decimal[] xs)
        {
            var ys = (from x in xs
                      orderby x
                      select x).ToList();
            double mid = (ys.Count - 1) / 2.0;
            // Convert.ToInt32 on a decimal rounds to the nearest integer and sends exact halves to
            // the even neighbour. So 100 and 101 give 100.5, which rounds to 100, while 101 and
            // 102 give 101.5, which rounds to 102.
            return Convert.ToInt32((ys[(int)(mid)] + ys[(int)(mid + 0.5)]) / 2);
        }
        /// <summary>
        /// Returns the arithmetic mean rounded toward zero. For [3, 4, 4], the sum is 11 and 11 / 3
        /// gives 3. Callers pass only non-empty arrays, because a count of 0 would divide by zero.
        /// </summary>
        private int Durchschnitt(int[] xs)
        {
            int count = xs.Length;
            // The sum is a long, so adding many large int prices does not overflow during the
            // loop.
            long summe = 0;
            for (int i = 0; i < count; i++)
            {
                summe = summe + xs[i];
            }

            // Integer division drops the fraction before the cast back to int, so the result is
            // never rounded up.
            return (int)(summe / count);

        }





    }
}
