/*
 * Declares object kinds, area kinds and price kinds as enums that are numbered from 1. Zero is
 * therefore no named member in any of them, and the default value of each enum matches none of its
 * names.
 */
namespace lorveTo.Analysis
{
    public enum ObjektArt
    {
        /// <summary>
        /// The members count up from here, so Attika is 2 and Stadthaus is 30.
        /// </summary>
        Wohnung = 1,
        Attika,
        Maisonette,
        Bastelraum,
        Terrassenwohnung,
        Haus,
        Gewerbeobjekt,
        Villa,
        Bauland,
        Tiefgarage,
        MöblierteWohnung,
        Einzelgarage,
        Reihenhaus,
        Dachwohnung,
        Mehrfamilienhaus,
        Doppeleinfamilienhaus,
        Diverses,
        Studio,
        Parkplatz,
        Ferienwohnung,
        ParkplatzGarage,
        Bauernhaus,
        WGZimmer,
        Terrassenhaus,
        Ferienhaus,
        Loft,
        Einzelzimmer,
        Gewerbegrundstück,
        Grundstück,
        Stadthaus
    }

    public enum ObjektFlaechenArts
    {
        /// <summary>
        /// The member named NULL has the value 1, so it is not the zero default.
        /// </summary>
        NULL = 1,
        Wohnfläche,
        Grundstückfläche,
        Tiefgarage,
        Einzelgarage,
        Parkplatz,
        Nutzfläche
    }

    public enum ObjektArtPreis
    {
        Kaufpreis = 1,
        MietpreisProMonat,
        JährlicherMietpreisProM2,
        KaufpreisProM2,
        MietpreisProTag,
        MietpreisProWoche,
        MonatlicherMietpreisProM2,
        MietpreisProJahr
    }
}
