/*
 * Builds a new single-row DataTable describing one object from the arguments, filling the id,
 * municipality, source and listing-number columns with fixed values. Each call returns its own
 * table, so callers can change it without affecting others.
 */
namespace lorveTo.Analysis
{
    #region Using Directives

    using System;
    using System.Data;

    #endregion

    public static class CreateAnalyzeObjektRow
    {
        #region Public Methods

        public static DataTable GetAnalyzeDataRow(string objektArt
            , string preisArt
            , int preis
            , string flaecheArt
            , int flaeche
            , string zimmer
            , DateTime erstmalsGefunden)
        {
            // The collection initializer adds the twelve columns in the listed order. Their names
            // differ from those of the VERGLEICHSOBJEKTE table, for example inseratNummer instead
            // of objektInseratNummer.
            DataTable dt = new DataTable()
            {
                Columns =
                {
                    {"idobjekt", typeof (int)},
                    {"objektart", typeof (string)},
                    {"objektArtPreis", typeof (string)},
                    {"objektPreis", typeof (int)},
                    {"objektFlaechenArt", typeof (string)},
                    {"objektFlaeche", typeof (int)},
                    {"objektNutzflaeche", typeof (int)},
                    {"objektZimmer", typeof (string)},
                    {"objektErstmalsGefunden", typeof (DateTime)},
                    {"gemeinde_idgemeinde", typeof (int)},
                    {"inseratQuelle", typeof (string)},
                    { "inseratNummer",typeof (int)}
                }
            };
            // All twelve columns are assigned below, so no cell of the returned row is left as
            // DBNull.
            DataRow dr = dt.NewRow();
            dr["idobjekt"] = 1000;
            dr["objektart"] = objektArt;
            dr["objektArtPreis"] = preisArt;
            dr["objektFlaechenArt"] = flaecheArt;
            dr["objektFlaeche"] = flaeche;
            dr["objektZimmer"] = zimmer;
            dr["objektErstmalsGefunden"] = erstmalsGefunden;
            dr["gemeinde_idgemeinde"] = 1000;
            dr["inseratQuelle"] = "COMPARIS";
            dr["inseratNummer"] = 1000;
            // The usable area is always 0, whatever the arguments are.
            dr["objektNutzflaeche"] = 0;
            dr["objektPreis"] = preis;
            // Until the row is added it belongs to no table. After this call it is dt.Rows[0].
            dt.Rows.Add(dr);
            return dt;
        }

        #endregion
    }
}
