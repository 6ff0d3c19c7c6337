/*
 * Turns one listing row from a DataTable into a typed object whose fields are filled once, in the
 * constructor, by private setters that each read one column by name. The Short path reads price,
 * area, type, location and description columns. The Long path runs the Short path, then reads
 * distance, amenity and cost columns. The price setters share state: the price type parsed from
 * text decides whether Preis is converted into monthly, yearly and per-m2 figures, and each Has
 * flag records whether its figure could be derived. Every column value also becomes an
 * ObjektAttribut unless it is empty, zero or False.
 */
using lorveTo.Analysis.MODEL;
using System;
using System.Collections.Generic;
using System.Data;

namespace lorveTo.Analysis
{

    /// <summary>
    /// Fields that the chosen length does not read keep their defaults of 0, false, or null for
    /// strings. A Short element therefore reports no distances, amenities or Nebenkosten even when
    /// the row holds them.
    /// </summary>
    public class Analyze_InseratElement
    {
        /// <summary>
        /// Kept for the object's lifetime but read only while the constructor runs.
        /// </summary>
        private DataRow Row { get; set; }

        public InseratElementLaenge LaengeInserat { get; set; }

        public DateTime DateTime { get; set; }

        public ObjektArtPreis ObjektArtPreises { get; set; }

        public ObjektArt ObjektArtes { get; set; }

        public string ObjektArtString { get; set; }

        public ObjektFlaechenArts ObjektFlaechenArt { get; set; }

        public string HausAdresse { get; set; }

        public int HausId { get; set; }

        /// <summary>
        /// True only when the first-found date lies after 1 January 2003; see SetDateTime.
        /// </summary>
        public bool HasValidDateTime { get; set; }

        /// <summary>
        /// Each Has flag tells whether the value beside it was found or could be derived. When it
        /// is false, that value is 0 and should not be used.
        /// </summary>
        public bool HasFlaeche { get; set; }
        public bool HasFlaechenArt { get; set; }
        public bool HasPreisProM2 { get; set; }
        public bool HasPreisProJahr { get; set; }
        public bool HasPreisProM2ProJahr { get; set; }
        public bool HasPreisProMonat { get; set; }
        public bool HasZimmer { get; set; }


        /// <summary>
        /// Derived from ObjektArtPreises by an if-else chain, so at most one of the two is set
        /// true. AnalyzeVergleichsObjekt reads IsMiete to select rental listings.
        /// </summary>
        public bool IsMiete { get; set; }
        public bool IsKaufen { get; set; }


        public int InseratNummer { get; set; }

        public string Quelle { get; set; }

        public int Flaeche { get; set; }

        /// <summary>
        /// The listed amount in whatever unit ObjektArtPreises names, such as per month, per day or
        /// per m2. Two Preis values are therefore only comparable when their price types match.
        /// </summary>
        public int Preis { get; set; }

        public int PreisProM2 { get; set; }

        public int PreisProJahr { get; set; }

        public int PreisProM2ProJahr { get; set; }

        public int PreisProMonat { get; set; }

        /// <summary>
        /// A float because a room count may include a half, such as 3.5; see SetZimmer.
        /// </summary>
        public float Zimmer { get; set; }

        public string ShortDesc { get; set; }

        /// <summary>
        /// Starts as an empty string, but SetLongBeschreibung overwrites it on both paths.
        /// </summary>
        public string LongBeschreibung { get; set; } = "";



        public int IdOrtschaft { get; set; }
        public string Ortschaft { get; set; }

        public int IdGemeinde { get; set; }



        public int Nebenkosten { get; set; }
        public bool HasNebenkosten { get; set; }


        public bool HasRollstuhlgaengig { get; set; }


        public int Baujahr { get; set; }
        public bool HasBaujahr { get; set; }


        public bool HasNeubau { get; set; }


        public int DistAutobahn { get; set; }
        public bool HasDistAutobahn { get; set; }

        public int DistKindergarten { get; set; }
        public bool HasDistKindergarten { get; set; }

        public int DistOev { get; set; }
        public bool HasDistOev { get; set; }

        public string Geschoss { get; set; }
        public bool HasGeschoss { get; set; }

        public bool HasBalkon { get; set; }

        public int DistPrimarschule { get; set; }
        public bool HasDistPrimarschule { get; set; }

        public int DistSekundarSchule { get; set; }
        public bool HasDistSekundarSchule { get; set; }

        public int DistEinkaufsmoeglichkeit { get; set; }
        public bool HasDistEinkaufsmoeglichkeit { get; set; }

        public bool HasLift { get; set; }

        public bool HasParkplatzEinstellplatz { get; set; }

        public bool HasParkplatzAussen { get; set; }

        public bool HasKabelTV { get; set; }

        public bool HasCheminee { get; set; }

        public bool HasKinderfreundlichkeit { get; set; }

        public bool HasWasseranschluss { get; set; }

        public bool HasHaustiereErlaubt { get; set; }

        /// <summary>
        /// Holds one entry per row column, in column order, whose text is not empty, 0 or False.
        /// </summary>
        public List<ObjektAttribut> Attribute { get; set; }

        /// <summary>
        /// A laenge other than Short or Long runs no setter, so only Attribute, LaengeInserat and
        /// Row are set. If any setter meets a missing column or a value of another type, it throws
        /// and the object is not created.
        /// </summary>
        public Analyze_InseratElement(DataRow row, InseratElementLaenge laenge)
        {
            Attribute = new List<ObjektAttribut>();

            LaengeInserat = laenge;
            Row = row;

            if (laenge == InseratElementLaenge.Short) ProcessShort();
            else if (laenge == InseratElementLaenge.Long) ProcessLong();

        }

        /// <summary>
        /// The order matters: area and price type before per-m2 price, price type before monthly
        /// price and rent/buy flag, per-m2 price before the yearly figures, and type and area
        /// before the short description.
        /// </summary>
        private void ProcessShort()
        {
            SetFlaeche();
            SetPreis();
            SetArtPreis();
            SetPreisProM2();
            SetPreisProMonat();
            SetObjektArt();
            SetMieteOderKaufen();
            SetStringList();
            SetShortDesc();
            SetDateTime();
            SetQuelle();
            SetFlaechenArt();
            SetInseratNummer();
            SetPreisProM2ProJahr();
            SetPreisProJahr();
            SetZimmer();
            SetLongBeschreibung();
            SetOrtschaft();
            SetGemeinde();
            SetAdresse();
            SetHausId();

            // Runs on the Short path too, so HasNeubau is set for both lengths, unlike the objekt
            // flags read in ProcessLong.
            SetObjektNeubau();
        }

        /// <summary>
        /// Extends the Short result: the shared fields come first, and the detail setters then add
        /// to an already filled object. The order among the detail setters does not matter, because
        /// each reads only its own column and sets only its own fields.
        /// </summary>
        private void ProcessLong()
        {
            ProcessShort();
            SetObjektBaujahr();
            SetDistAutobahn();
            SetDistKindergarten();
            SetDistOeV();
            SetDistPrimarSchule();
            SetDistSekundarSchule();
            SetDistEinkaufsmoeglichkeit();
            SetGeschoss();
            SetHasLift();
            SetHasParkplatzEinstellplatz();
            SetHasParkplatzAussen();
            SetHasKabelTV();
            SetHasCheminee();
            SetHasKinderfreundlich();
            SetHasWasseranschluss();
            SetHasHaustiereErlaubt();
            SetNebenkosten();
            SetHasBalkon();
            SetHasRollstuhl();
        }

        /// <summary>
        /// This setter and the other direct-cast setters need the column to exist and to hold a
        /// value of exactly the cast type. A DBNull value, or for example a long in an int column,
        /// throws InvalidCastException.
        /// </summary>
        private void SetHausId()
        {
            HausId = (int)Row["idhaus"];
        }

        private void SetAdresse()
        {
            HausAdresse = (string)Row["hausAdresseFull"];
        }

        private void SetOrtschaft()
        {
            IdOrtschaft = (int)Row["idortschaft"];
            Ortschaft = (string)Row["ortschaftName"];

        }

        private void SetGemeinde()
        {
            IdGemeinde = (int)Row["idgemeinde"];
        }

        private void SetHasRollstuhl()
        {
            HasRollstuhlgaengig = (bool)Row["objektRollstuhlgaegig"];
        }

        private void SetHasBalkon()
        {
            HasBalkon = (bool)Row["objektBalkon"];
        }

        private void SetNebenkosten()
        {
            // A value of 0 or less counts as none: Nebenkosten stays 0 and HasNebenkosten stays
            // false.
            int nebenKosten = (int)Row["objektNebenkosten"];
            if (nebenKosten > 0)
            {
                Nebenkosten = nebenKosten;
                HasNebenkosten = true;
            }
        }

        /// <summary>
        /// Needs ObjektArtPreises, Preis, Flaeche and HasFlaeche from the earlier setters. Rental
        /// types are converted to a monthly sum. The purchase types set HasPreisProMonat false and
        /// leave PreisProMonat at 0, and a price type that matches no branch leaves both untouched.
        /// </summary>
        private void SetPreisProMonat()
        {
            if (ObjektArtPreises == ObjektArtPreis.JährlicherMietpreisProM2)
            {
                if (HasFlaeche)
                {
                    // Preis * Flaeche is multiplied as int before the conversion. Example: 250 per
                    // m2 and year on 100 m2 gives 25000, divided by 12 is 2083.33, and
                    // Convert.ToInt32 rounds this to 2083.
                    double d = System.Convert.ToDouble(Preis * Flaeche);
                    d = d / 12;

                    PreisProMonat = System.Convert.ToInt32(d);
                    HasPreisProMonat = true;
                }
                else
                {
                    HasPreisProMonat = false;
                }
            }
            else if (ObjektArtPreises == ObjektArtPreis.Kaufpreis)
            {
                HasPreisProMonat = false;
            }
            else if (ObjektArtPreises == ObjektArtPreis.KaufpreisProM2)
            {
                HasPreisProMonat = false;
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProJahr)
            {
                double pmp = 0;

                // Example: 30000 per year gives 2500. Convert.ToInt32 rounds to the nearest
                // integer and sends an exact .5 to the even neighbour.
                pmp = System.Convert.ToDouble(Preis) / 12;

                PreisProMonat = System.Convert.ToInt32(pmp);
                HasPreisProMonat = true;
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProMonat)
            {
                PreisProMonat = Preis;
                HasPreisProMonat = true;
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProTag)
            {
                // Scales by 365 days and ignores leap years. Example: 100 per day gives 36500,
                // divided by 12 is 3041.67, rounded to 3042.
                double d = System.Convert.ToDouble(Preis * 365);
                d = d / 12;
                PreisProMonat = System.Convert.ToInt32(d);
                HasPreisProMonat = true;
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProWoche)
            {
                // Uses 52 weeks. Example: 500 per week gives 26000, divided by 12 is 2166.67,
                // rounded to 2167.
                double d = System.Convert.ToDouble(Preis * 52);
                d = d / 12;
                PreisProMonat = System.Convert.ToInt32(d);
                HasPreisProMonat = true;
            }
            else if (ObjektArtPreises == ObjektArtPreis.MonatlicherMietpreisProM2)
            {

                if (HasFlaeche)
                {
                    // There is no division here, so no rounding. Example: 20 per m2 on 80 m2 gives
                    // 1600 per month.
                    PreisProMonat = Preis * Flaeche;
                    HasPreisProMonat = true;
                }
                else
                    HasPreisProMonat = false;
            }
        }

        private void SetHasHaustiereErlaubt()
        {
            HasHaustiereErlaubt = (bool)Row["objektHaustiereErlaubt"];

        }

        private void SetHasWasseranschluss()
        {
            HasWasseranschluss = (bool)Row["objektWasseranschluss"];

        }

        private void SetHasKinderfreundlich()
        {
            HasKinderfreundlichkeit = (bool)Row["objektKinderfreundlich"];
        }

        private void SetHasCheminee()
        {
            HasCheminee = (bool)Row["objektCheminee"];
        }

        private void SetHasKabelTV()
        {
            HasKabelTV = (bool)Row["objektKabelTV"];
        }

        private void SetHasParkplatzAussen()
        {
            HasParkplatzAussen = (bool)Row["objektParkplatzAussen"];

        }

        private void SetHasParkplatzEinstellplatz()
        {
            HasParkplatzEinstellplatz = (bool)Row["objektParkplatzEinstellplatz"];
        }

        private void SetHasLift()
        {
            HasLift = (bool)Row["objektLift"];

        }

        /// <summary>
        /// DBNull is checked before the string cast, because casting DBNull to string throws. Both
        /// DBNull and an empty string leave Geschoss as "" rather than null, with HasGeschoss
        /// false.
        /// </summary>
        private void SetGeschoss()
        {
            if (Row["objektGeschoss"] == System.DBNull.Value)
            {
                Geschoss = "";
                HasGeschoss = false;
            }
            else
            {
                if ((string)Row["objektGeschoss"] == "")
                {
                    Geschoss = "";
                    HasGeschoss = false;
                }
                else
                {
                    Geschoss = (string)Row["objektGeschoss"];
                    HasGeschoss = true;
                }
            }
        }

        /// <summary>
        /// Like the other distance setters, this treats 0 or a negative value as unknown: the
        /// distance stays 0 and its Has flag stays false. DBNull still throws in the cast.
        /// </summary>
        private void SetDistEinkaufsmoeglichkeit()
        {
            int dist = (int)Row["objektEinkaufsmoeglichkeit"];

            if (dist > 0)
            {
                DistEinkaufsmoeglichkeit = dist;
                HasDistEinkaufsmoeglichkeit = true;
            }
        }

        private void SetDistSekundarSchule()
        {
            int dist = (int)Row["objektSekundarSchule"];

            if (dist > 0)
            {
                DistSekundarSchule = dist;
                HasDistSekundarSchule = true;
            }

        }

        private void SetDistPrimarSchule()
        {
            int dist = (int)Row["objektPrimarSchule"];

            if (dist > 0)
            {
                DistPrimarschule = dist;
                HasDistPrimarschule = true;
            }

        }

        private void SetDistOeV()
        {
            int dist = (int)Row["objektOeV"];

            if (dist > 0)
            {
                DistOev = dist;
                HasDistOev = true;
            }

        }

        private void SetDistKindergarten()
        {
            int dist = (int)Row["objektKindergarten"];

            if (dist > 0)
            {
                DistKindergarten = dist;
                HasDistKindergarten = true;
            }

        }

        /// <summary>
        /// A Baujahr of 0 or less counts as unknown and leaves HasBaujahr false.
        /// </summary>
        private void SetObjektBaujahr()
        {
            int baujahr = (int)Row["objektBaujahr"];

            if (baujahr > 0)
            {
                HasBaujahr = true;
                Baujahr = baujahr;
            }

        }

        private void SetObjektNeubau()
        {
            HasNeubau = (bool)Row["objektNeubau"];
        }

        private void SetDistAutobahn()
        {
            int dist = (int)Row["objektAutobahn"];

            if (dist > 0)
            {
                HasDistAutobahn = true;
                DistAutobahn = dist;
            }

        }

        /// <summary>
        /// objektNutzflaeche is used as a fallback only when objektFlaeche is exactly 0. Example: 0
        /// and 150 give Flaeche 150 with HasFlaeche true, and 90 and 150 keep 90. 0 and 0 leave
        /// HasFlaeche false, which later blocks the per-m2 and area-based prices.
        /// </summary>
        private void SetFlaeche()
        {
            Flaeche = (int)Row["objektFlaeche"];

            int nutzflaeche = (int)Row["objektNutzflaeche"];

            if (nutzflaeche > 0 & Flaeche == 0)
            {
                Flaeche = nutzflaeche;
            }

            if (Flaeche > 0) HasFlaeche = true;
        }

        private void SetPreis()
        {
            Preis = (int)Row["objektPreis"];
        }

        /// <summary>
        /// Accepts both the spaced label and the written-together enum name for every type except
        /// Kaufpreis, which has a single form. Matching is exact and case-sensitive. Any other text
        /// leaves ObjektArtPreises at its default value, and every later price setter then follows
        /// that default.
        /// </summary>
        private void SetArtPreis()
        {
            string artPreis = (string)Row["objektArtPreis"];

            if (artPreis == "Kaufpreis") ObjektArtPreises = ObjektArtPreis.Kaufpreis;
            else if (artPreis == "Mietpreis pro Monat" | artPreis == "MietpreisProMonat") ObjektArtPreises = ObjektArtPreis.MietpreisProMonat;
            else if (artPreis == "Jährlicher Mietpreis pro m2" | artPreis == "JährlicherMietpreisProM2") ObjektArtPreises = ObjektArtPreis.JährlicherMietpreisProM2;
            else if (artPreis == "Kaufpreis pro m2" | artPreis == "KaufpreisProM2") ObjektArtPreises = ObjektArtPreis.KaufpreisProM2;
            else if (artPreis == "Mietpreis pro Tag" | artPreis == "MietpreisProTag") ObjektArtPreises = ObjektArtPreis.MietpreisProTag;
            else if (artPreis == "Mietpreis pro Woche" | artPreis == "MietpreisProWoche") ObjektArtPreises = ObjektArtPreis.MietpreisProWoche;
            else if (artPreis == "Monatlicher Mietpreis pro m2" | artPreis == "MonatlicherMietpreisProM2") ObjektArtPreises = ObjektArtPreis.MonatlicherMietpreisProM2;
            else if (artPreis == "Mietpreis pro Jahr" | artPreis == "MietpreisProJahr") ObjektArtPreises = ObjektArtPreis.MietpreisProJahr;
        }

        /// <summary>
        /// Kaufpreis and KaufpreisProM2 mark a purchase; the six rental price types mark rent.
        /// </summary>
        private void SetMieteOderKaufen()
        {
            if (ObjektArtPreises == ObjektArtPreis.JährlicherMietpreisProM2) IsMiete = true;
            else if (ObjektArtPreises == ObjektArtPreis.Kaufpreis) IsKaufen = true;
            else if (ObjektArtPreises == ObjektArtPreis.KaufpreisProM2) IsKaufen = true;
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProJahr) IsMiete = true;
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProMonat) IsMiete = true;
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProTag) IsMiete = true;
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProWoche) IsMiete = true;
            else if (ObjektArtPreises == ObjektArtPreis.MonatlicherMietpreisProM2) IsMiete = true;
        }

        /// <summary>
        /// ObjektArtString keeps the raw text even when no branch matches, in which case
        /// ObjektArtes keeps its default value. A few types also accept a second, written-together
        /// spelling. Matching is exact and case-sensitive.
        /// </summary>
        private void SetObjektArt()
        {
            string artObjekt = (string)Row["objektart"];
            ObjektArtString = artObjekt;

            if (artObjekt == "Wohnung") ObjektArtes = ObjektArt.Wohnung;
            else if (artObjekt == "Attika") ObjektArtes = ObjektArt.Attika;
            else if (artObjekt == "Maisonette") ObjektArtes = ObjektArt.Maisonette;
            else if (artObjekt == "Bastelraum") ObjektArtes = ObjektArt.Bastelraum;
            else if (artObjekt == "Terrassenwohnung") ObjektArtes = ObjektArt.Terrassenwohnung;
            else if (artObjekt == "Haus") ObjektArtes = ObjektArt.Haus;
            else if (artObjekt == "Gewerbeobjekt") ObjektArtes = ObjektArt.Gewerbeobjekt;
            else if (artObjekt == "Villa") ObjektArtes = ObjektArt.Villa;
            else if (artObjekt == "Bauland") ObjektArtes = ObjektArt.Bauland;
            else if (artObjekt == "Tiefgarage") ObjektArtes = ObjektArt.Tiefgarage;
            else if (artObjekt == "Möblierte Wohnung" | artObjekt == "MöblierteWohnung") ObjektArtes = ObjektArt.MöblierteWohnung;
            else if (artObjekt == "Einzelgarage") ObjektArtes = ObjektArt.Einzelgarage;
            else if (artObjekt == "Reihenhaus") ObjektArtes = ObjektArt.Reihenhaus;
            else if (artObjekt == "Dachwohnung") ObjektArtes = ObjektArt.Dachwohnung;
            else if (artObjekt == "Mehrfamilienhaus") ObjektArtes = ObjektArt.Mehrfamilienhaus;
            else if (artObjekt == "Doppeleinfamilienhaus") ObjektArtes = ObjektArt.Doppeleinfamilienhaus;
            else if (artObjekt == "Diverses") ObjektArtes = ObjektArt.Diverses;
            else if (artObjekt == "Studio") ObjektArtes = ObjektArt.Studio;
            else if (artObjekt == "Parkplatz") ObjektArtes = ObjektArt.Parkplatz;
            else if (artObjekt == "Ferienwohnung") ObjektArtes = ObjektArt.Ferienwohnung;
            else if (artObjekt == "Parkplatz, Garage" | artObjekt == "ParkplatzGarage") ObjektArtes = ObjektArt.ParkplatzGarage;
            else if (artObjekt == "Bauernhaus") ObjektArtes = ObjektArt.Bauernhaus;
            else if (artObjekt == "WG-Zimmer" | artObjekt == "WGZimmer") ObjektArtes = ObjektArt.WGZimmer;
            else if (artObjekt == "Terrassenhaus") ObjektArtes = ObjektArt.Terrassenhaus;
            else if (artObjekt == "Ferienhaus") ObjektArtes = ObjektArt.Ferienhaus;
            else if (artObjekt == "Loft") ObjektArtes = ObjektArt.Loft;
            else if (artObjekt == "Einzelzimmer") ObjektArtes = ObjektArt.Einzelzimmer;
            else if (artObjekt == "Gewerbegrundstück") ObjektArtes = ObjektArt.Gewerbegrundstück;
            else if (artObjekt == "Grundstück") ObjektArtes = ObjektArt.Grundstück;
            else if (artObjekt == "Stadthaus") ObjektArtes = ObjektArt.Stadthaus;
        }

        /// <summary>
        /// Pairs each column name with its value text by index. DBNull.ToString() returns an empty
        /// string and false booleans become "False", so HasValue drops null columns, zeros and
        /// false flags alike. A text such as "0.00" is still kept.
        /// </summary>
        private void SetStringList()
        {
            for (int counter = Row.ItemArray.Length, j = 0; j < counter; j++)
            {
                string desc = Row.Table.Columns[j].ColumnName;

                ObjektAttribut attr = new ObjektAttribut(Row[j].ToString(), desc);

                if (attr.HasValue) Attribute.Add(attr);
            }
        }

        private void SetShortDesc()
        {
            // Uses the enum name rather than ObjektArtString, so an unmatched type shows the
            // default enum value. "N0" groups thousands by the current culture: under en-US,
            // Wohnung, 1250 and 1500 give "Wohnung 1,250 m2 1,500 chf".
            ShortDesc = ObjektArtes.ToString() + " " + Flaeche.ToString("N0") + " m2 " + Preis.ToString("N0") + " chf";
        }

        private void SetLongBeschreibung()
        {
            LongBeschreibung = (string)Row["objektBeschreibung"];
        }

        private void SetDateTime()
        {
            // Dates on or before this cutoff are stored unchanged but flagged invalid. The cast
            // throws if the column holds DBNull.
            DateTime dtCrit = new DateTime(2003, 1, 1);
            DateTime = (DateTime)Row["objektErstmalsGefunden"];

            if (DateTime > dtCrit) HasValidDateTime = true; else HasValidDateTime = false;
        }

        private void SetQuelle()
        {
            Quelle = (string)Row["objektInseratQuelle"];
        }

        private void SetInseratNummer()
        {
            InseratNummer = (int)Row["objektInseratNummer"];
        }

        /// <summary>
        /// An empty string maps to NULL with HasFlaechenArt false. An unknown non-empty label falls
        /// back to Nutzfläche only when objektNutzflaeche is positive. Otherwise ObjektFlaechenArt
        /// keeps its default and HasFlaechenArt stays false.
        /// </summary>
        private void SetFlaechenArt()
        {
            string stFlaechenArt = (string)Row["objektFlaechenArt"];

            if (stFlaechenArt == "")
            {
                ObjektFlaechenArt = ObjektFlaechenArts.NULL;

            }
            else if (stFlaechenArt == "Wohnfläche")
            {
                ObjektFlaechenArt = ObjektFlaechenArts.Wohnfläche;
                HasFlaechenArt = true;
            }
            else if (stFlaechenArt == "Grundstückfläche")
            {
                ObjektFlaechenArt = ObjektFlaechenArts.Grundstückfläche;
                HasFlaechenArt = true;
            }
            else if (stFlaechenArt == "Tiefgarage")
            {
                ObjektFlaechenArt = ObjektFlaechenArts.Tiefgarage;
                HasFlaechenArt = true;
            }
            else if (stFlaechenArt == "Einzelgarage")
            {
                ObjektFlaechenArt = ObjektFlaechenArts.Einzelgarage;
                HasFlaechenArt = true;
            }
            else if (stFlaechenArt == "Parkplatz")
            {
                ObjektFlaechenArt = ObjektFlaechenArts.Parkplatz;
                HasFlaechenArt = true;
            }
            else
            {
                int nutzflaeche = (int)Row["objektNutzflaeche"];
                if (nutzflaeche > 0)
                {
                    ObjektFlaechenArt = ObjektFlaechenArts.Nutzfläche;
                    HasFlaechenArt = true;
                }
            }
        }

        private void SetPreisProM2()
        {
            // Requires a positive area to avoid division by zero. Example: 1'200'000 over 120 m2
            // gives 10000. The float quotient is rounded by Convert.ToInt32. A price per m2 is
            // taken as it is.
            if (Flaeche > 0)
            {
                // A float holds integers exactly only up to 16,777,216, so larger prices are
                // rounded before the division.
                float preisFloat = System.Convert.ToSingle(Preis);
                float flaecheFloat = System.Convert.ToSingle(Flaeche);

                float d = preisFloat / flaecheFloat;
                if (ObjektArtPreises == ObjektArtPreis.JährlicherMietpreisProM2 | ObjektArtPreises == ObjektArtPreis.MonatlicherMietpreisProM2 | ObjektArtPreises == ObjektArtPreis.KaufpreisProM2) d = preisFloat;

                PreisProM2 = System.Convert.ToInt32(d);
                HasPreisProM2 = true;
            }
        }

        /// <summary>
        /// Every branch requires HasPreisProM2, which is true exactly when Flaeche &gt; 0, even
        /// where the area is not used. A monthly rent without an area therefore gets no yearly
        /// figure. Day, week and purchase types never get one. Example: 2000 per month on 100 m2
        /// gives 24000.
        /// </summary>
        private void SetPreisProJahr()
        {
            if (ObjektArtPreises == ObjektArtPreis.JährlicherMietpreisProM2)
            {
                if (HasPreisProM2)
                {
                    HasPreisProJahr = true;
                    // Example: 250 per m2 and year on 100 m2 gives 25000.
                    PreisProJahr = Preis * Flaeche;
                }
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProJahr)
            {
                if (HasPreisProM2)
                {
                    HasPreisProJahr = true;
                    PreisProJahr = Preis;
                }
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProMonat)
            {
                if (HasPreisProM2)
                {
                    HasPreisProJahr = true;
                    PreisProJahr = Preis * 12;
                }
            }
            else if (ObjektArtPreises == ObjektArtPreis.MonatlicherMietpreisProM2)
            {
                if (HasPreisProM2)
                {
                    HasPreisProJahr = true;
                    // For this type PreisProM2 equals Preis. Example: 20 per m2 and month on 80 m2
                    // gives 20 * 12 * 80 = 19200.
                    PreisProJahr = PreisProM2 * 12 * Flaeche;
                }
            }
        }

        /// <summary>
        /// Derives the yearly price per m2 from PreisProM2, so like SetPreisProJahr it needs
        /// Flaeche &gt; 0. Example: 2000 per month on 100 m2 has PreisProM2 20, giving 240. 30000
        /// per year on 100 m2 keeps PreisProM2 300 as it is.
        /// </summary>
        private void SetPreisProM2ProJahr()
        {
            if (ObjektArtPreises == ObjektArtPreis.JährlicherMietpreisProM2)
            {
                if (HasPreisProM2)
                {
                    HasPreisProM2ProJahr = true;
                    PreisProM2ProJahr = Preis;
                }
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProJahr)
            {
                if (HasPreisProM2)
                {
                    HasPreisProM2ProJahr = true;
                    PreisProM2ProJahr = PreisProM2;
                }
            }
            else if (ObjektArtPreises == ObjektArtPreis.MietpreisProMonat)
            {
                if (HasPreisProM2)
                {
                    HasPreisProM2ProJahr = true;
                    PreisProM2ProJahr = PreisProM2 * 12;
                }
            }
            else if (ObjektArtPreises == ObjektArtPreis.MonatlicherMietpreisProM2)
            {
                if (HasPreisProM2)
                {
                    HasPreisProM2ProJahr = true;
                    PreisProM2ProJahr = PreisProM2 * 12;
                }
            }
        }

        /// <summary>
        /// Normalizes the text before parsing: spaces are removed, "1/2" and "½" become ".5", and
        /// every ".1" is deleted. Example: "3 1/2" becomes "3.5" and "2.1" becomes "2".
        /// </summary>
        private void SetZimmer()
        {
            string zimmerOV = "0";

            // With DBNull, zimmerOV stays "0", which parses below, so HasZimmer becomes true with
            // Zimmer 0.
            if (Row["objektZimmer"] == System.DBNull.Value)
            {
                Zimmer = 0;
            }
            else
            {
                zimmerOV = (string)Row["objektZimmer"];

                zimmerOV = zimmerOV.Replace(" ", "").Replace("1/2", ".5");
                zimmerOV = zimmerOV.Replace("½", ".5");
                zimmerOV = zimmerOV.Replace(".1", "");
            }


            // Parsing uses the current culture's number format. On failure, Zimmer stays 0 and
            // HasZimmer stays false.
            if (float.TryParse(zimmerOV, out float i))
            {
                Zimmer = i;


                HasZimmer = true;
            }
        }

        /// <summary>
        /// Writes a block of key fields to the console, then one line per kept attribute, framed by
        /// === lines. It only reads fields, so it can be called at any time after construction.
        /// </summary>
        public void Print()
        {
            Console.WriteLine("===");
            Console.WriteLine("ERSTMALS GEFUNDEN: " + DateTime.ToString());
            Console.WriteLine("OBJEKT ART PREIS:" + ObjektArtPreises.ToString());
            Console.WriteLine("OBJEKT ART: " + ObjektArtes.ToString());
            Console.WriteLine("OBJEKTFLAECHENART: " + ObjektFlaechenArt.ToString());
            Console.WriteLine("INSERATNUMMER: " + InseratNummer.ToString());
            Console.WriteLine("QUELLE: " + Quelle);
            Console.WriteLine("FLAECHE: " + Flaeche.ToString());
            Console.WriteLine("PREIS: " + Preis.ToString());
            Console.WriteLine("PREIS PRO M2: " + PreisProM2.ToString());
            Console.WriteLine("PREIS PRO M2 PROJAHR: " + PreisProM2ProJahr.ToString());
            Console.WriteLine("PREIS PRO JAHR: " + PreisProJahr.ToString());
            Console.WriteLine("ZIMMER: " + Zimmer.ToString());
            Console.WriteLine("DESC: " + ShortDesc);

            foreach (ObjektAttribut a in Attribute) Console.WriteLine(a);
            Console.WriteLine("===");
            Console.WriteLine();

        }
    }

    /// <summary>
    /// Holds one column of a row as its name and value text. HasValue is false only for exactly "",
    /// "0" or "False", so "false", "0.0" or " " count as values.
    /// </summary>
    public class ObjektAttribut
    {
        public string Desc { get; }
        public string Value { get; }
        public bool HasValue { get; set; }

        public ObjektAttribut(string value, string desc)
        {
            Desc = desc;
            Value = value;

            if (value == "")
            {
                HasValue = false;
            }
            else if (value == "0")
            {
                HasValue = false;
            }
            else if (value == "False")
            {
                HasValue = false;
            }
            else
            {
                HasValue = true;
            }
        }
    }
}
