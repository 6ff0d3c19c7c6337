/*
 * Produces count and date strings for the regional listing set, each method reading
 * Analyze_RegionDB.RegionInserats through RetriveDB. Counts are formatted with "N0" and dates with
 * "dd.MM.yyyy". The category counts chain filters: rent or buy flag, HasFlaeche, then a price kind
 * and a fixed set of object types. A listing missing any one of these filters drops out of that
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorveTo.Analysis
{
    /// <summary>
    /// Kompletter Inseratenbestand aus dem Bundesland mit allen Objekttypen 
    /// </summary>
    public static class Analyze_UebersichtRegionController
    {
        /// <summary>
        /// Counts every regional listing regardless of flags or object type.
        /// </summary>
        public static string ZTextAnzahlInserate()
        {
            int anzahl = RetriveDB().Count();
            return anzahl.ToString("N0");
        }

        public static string ZTextAnzahlKaufen()
        {
            // IsKaufen and IsMiete are separate flags, so the two counts need not add up to the
            // total from ZTextAnzahlInserate.
            int anzahl = RetriveDB().Where(x => x.IsKaufen == true).Count();
            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Counts listings flagged IsMiete, with no area or type filter.
        /// </summary>
        public static string ZTextAnzahlMieten()
        {
            int anzahl = RetriveDB().Where(x => x.IsMiete == true).Count();
            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Sorts ascending by DateTime and formats the earliest value. The dots in "dd.MM.yyyy" are
        /// literal, so the output is dot-separated in every culture.
        /// </summary>
        public static string ZTextErsterInserat()
        {
            var Date = RetriveDB().OrderBy(result => result.DateTime)
                .Select(result => result.DateTime)
                .FirstOrDefault()
                .ToString("dd.MM.yyyy");

            return Date;
        }

        /// <summary>
        /// Mirror of ZTextErsterInserat, using descending order so the newest listing date is
        /// formatted.
        /// </summary>
        public static string ZTextLetztesInserat()
        {
            var Date = RetriveDB().OrderByDescending(result => result.DateTime)
                .Select(result => result.DateTime)
                .FirstOrDefault()
                .ToString("dd.MM.yyyy");

            return Date;
        }

        /// <summary>
        /// Counts rental apartments: monthly rent only, area present, and one of six apartment
        /// types including MöblierteWohnung.
        /// </summary>
        public static string ZTextAnzahlMietwohnungen()
        {
            int anzahl = RetriveDB().Where(result => result.IsMiete)
                .Where(result => result.HasFlaeche)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.MietpreisProMonat)
                .Where(result => result.ObjektArtes == ObjektArt.Wohnung
                || result.ObjektArtes == ObjektArt.Dachwohnung
                || result.ObjektArtes == ObjektArt.Attika
                || result.ObjektArtes == ObjektArt.Terrassenwohnung
                || result.ObjektArtes == ObjektArt.Maisonette
                || result.ObjektArtes == ObjektArt.MöblierteWohnung).Count();

            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Houses are accepted with either a monthly or a yearly rent. The house types listed here
        /// match those in ZTextEigentumsHauser.
        /// </summary>
        public static string ZTextAnzahlMiethauser()
        {
            int anzahl = RetriveDB().Where(result => result.IsMiete)
                .Where(result => result.HasFlaeche)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.MietpreisProMonat
                || result.ObjektArtPreises == ObjektArtPreis.MietpreisProJahr)
                    .Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus
                    || result.ObjektArtes == ObjektArt.Haus
                    || result.ObjektArtes == ObjektArt.Mehrfamilienhaus
                    || result.ObjektArtes == ObjektArt.Stadthaus
                    || result.ObjektArtes == ObjektArt.Terrassenhaus
                    || result.ObjektArtes == ObjektArt.Reihenhaus
                    || result.ObjektArtes == ObjektArt.Bauernhaus).Count();

            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Counts apartments for sale with a Kaufpreis. The type list has five entries, as
        /// MöblierteWohnung is not among them, so furnished apartments for sale are not counted.
        /// </summary>
        public static string ZTextAnzahlEigentumswohnungen()
        {
            int anzahl = RetriveDB().Where(result => result.IsKaufen)
                .Where(result => result.HasFlaeche)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.Kaufpreis)
                .Where(result => result.ObjektArtes == ObjektArt.Wohnung
                || result.ObjektArtes == ObjektArt.Dachwohnung
                || result.ObjektArtes == ObjektArt.Attika
                || result.ObjektArtes == ObjektArt.Terrassenwohnung
                || result.ObjektArtes == ObjektArt.Maisonette).Count();

            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Counts houses for sale using the same seven house types as ZTextAnzahlMiethauser, but
        /// only with a Kaufpreis.
        /// </summary>
        public static string ZTextEigentumsHauser()
        {
            int anzahl = RetriveDB().Where(result => result.IsKaufen)
                .Where(result => result.HasFlaeche)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.Kaufpreis)
                .Where(result => result.ObjektArtes == ObjektArt.Doppeleinfamilienhaus
                || result.ObjektArtes == ObjektArt.Haus
                || result.ObjektArtes == ObjektArt.Mehrfamilienhaus
                || result.ObjektArtes == ObjektArt.Stadthaus
                || result.ObjektArtes == ObjektArt.Terrassenhaus
                || result.ObjektArtes == ObjektArt.Reihenhaus
                || result.ObjektArtes == ObjektArt.Bauernhaus).Count();

            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Counts building land offered for sale with an area and a Kaufpreis.
        /// </summary>
        public static string ZTextAnzahlBaulaender()
        {
            int anzahl = RetriveDB().Where(result => result.IsKaufen)
                .Where(result => result.HasFlaeche)
                .Where(result => result.ObjektArtPreises == ObjektArtPreis.Kaufpreis)
                .Where(result => result.ObjektArtes == ObjektArt.Bauland)
                .Count();
            return anzahl.ToString("N0");
        }

        /// <summary>
        /// Returns the shared static list itself; each public method enumerates it again, so counts
        /// follow any change to its contents.
        /// </summary>
        static List<Analyze_InseratElement> RetriveDB()
        {
            return Analyze_RegionDB.RegionInserats;
        }

    }
}
