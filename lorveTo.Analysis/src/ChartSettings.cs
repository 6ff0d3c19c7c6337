/*
 * Declares chart settings, the elements drawn when several series are shown, and the enums that
 * choose the analysis type and how axis ranges are set.
 */
using System.Collections.Generic;
using System.Drawing;

namespace lorveTo.Analysis
{
    /// <summary>
    /// ChartSettings is a struct, so assigning it copies the fields, but the four lists stay shared
    /// references and are null until assigned.
    /// </summary>
    public struct ChartSettings
    {
        public ChartAnalyseTyp ChartAnalyseTyp;
        public ChartRangeSetting ChartRangeSetting;
        public Color ColorPoint;
        public string Description;
        public bool HasVergleichsObjekte;
        public bool HasMultiElements;
        public bool ShowLabel;
        public int ChartRangeSetMaxY;
        /// <summary>
        /// This and ChartRangeSetMaxY are zero in a default instance, like every other numeric
        /// field here.
        /// </summary>
        public int ChartRangeSetMaxX;
        public List<Analyze_InseratElement> VergleichsObjekte;
        public List<Analyze_InseratElement> InseratObjekte;
        public List<Analyze_GemInsLeerElement> LeerFlaecheObjekte;
        public List<ChartMultiElement> MultiElements;
    }

    /// <summary>
    /// Also a struct, so a copy shares its InseratObjekte list with the original.
    /// </summary>
    public struct ChartMultiElement
    {
        public bool Lines;
        public Color ColorPoint;
        public string Description;
        public List<Analyze_InseratElement> InseratObjekte;
    }

    public enum MultiElementProcessorGEN
    {
        gen0,
        gen1,
        gen2,
        gen3
    }

    /// <summary>
    /// The members are numbered from zero in declaration order, so AutoMietwohnung is 0 and SetX is
    /// 8.
    /// </summary>
    public enum ChartRangeSetting
    {
        AutoMietwohnung,
        AutoDateTime,
        AutoDateTimeM2,
        AutoEigentumsWohnung,
        Auto,
        AutoZimmer,
        SetDateTimeY,
        SetXY,
        SetX
    }

    /// <summary>
    /// The members are numbered from zero in declaration order, so adding one in the middle
    /// renumbers every later member, including the ungrouped ones from Kuchen on.
    /// </summary>
    public enum ChartAnalyseTyp
    {
        //normal
        Point_X_Flaeche_Y_Preis,
        Point_X_Flaeche_Y_PreisProMonat,
        Point_X_Flaeche_Y_PreisProM2,
        //Verlauf
        Point_X_Flaeche_Y_PreisProM2ProJahr,
        Point_X_Flaeche_Y_Preis_VerlaufsFarbe,
        Point_X_Flaeche_Y_PreisM2_VerlaufsFarbe,
        //Balken
        Balken_X_ZimmerAnzahl_Y_AnzahlInserate,
        Balken_X_Years_Y_LeereZiffer,
        Balken_X_DateTime_Y_AnzahlInserate,
        //ProJahr
        Point_X_DateTime_Y_Preis,
        Point_X_DateTime_Y_PreisProMonat,
        Point_X_DateTime_Y_PreisProM2ProJahr,
        Point_X_DateTime_Y_PreisProM2,
        //Lines
        Lines_X_Years_Y_LeereMiet,
        Lines_X_Years_Y_LeereKauf,
        Lines_X_Years_Y_LeereBestand,
        Lines_X_Years_Y_LeereEfhNeub,
        Kuchen,
        Point,
        Balken,
        MitDateTime
    }
}
