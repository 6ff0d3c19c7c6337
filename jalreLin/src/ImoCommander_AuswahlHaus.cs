/*
 * Provides the house search for the shared ImoCommander_Suche dialog. Suchen picks the most
 * specific address search that the fields allow and adds a display column. Uebernehmen turns the
 * chosen row into a HausAuswahl.
 */
using System.Data;
using imoAPI;
using lorveTo.Analysis;

namespace jalreLin
{
    /// <summary>
    /// Searches a house by its address, within a locality and postcode when they are given; Auswahl holds the chosen house.
    /// </summary>
    public partial class ImoCommander_AuswahlHaus : ImoCommander_Suche
    {
        public ImoCommander_AuswahlHaus()
        {
            InitializeComponent();
        }

        public HausAuswahl Auswahl { get; private set; }

        protected override DataTable Suchen()
        {
            string adresse = textBoxAdresse.Text.Trim(), ortschaft = textBoxOrtschaft.Text.Trim();
            // A PLZ is used only together with a locality; a PLZ given without one is ignored by
            // the branches below.
            int? plz = Zahl(textBoxPLZ);
            // With no address given, nothing is searched and null is returned.
            if (adresse == "") return null;
            var api = new APITransformedData();
            DataTable treffer;
            if (ortschaft != "" && plz.HasValue) treffer = api.SearchHausAuswahl(adresse, ortschaft, plz.Value);
            else if (ortschaft != "") treffer = api.SearchHausAuswahl(adresse, ortschaft);
            else treffer = api.SearchHausAuswahl(adresse);
            // Convert turns the listing count into text so it can be joined, giving for example "…
            // (3 Inserate)".
            treffer.Columns.Add("Anzeige", typeof(string), "hausAdresseFull + ' (' + Convert(hausNrInserate, 'System.String') + ' Inserate)'");
            return treffer;
        }

        protected override void Uebernehmen(DataRow treffer)
        {
            // The PLZ is stored as text through ToString, while the id and listing count are cast
            // to int.
            Auswahl = new HausAuswahl
            {
                IdHaus = (int)treffer["idhaus"],
                HausAdresse = (string)treffer["hausAdresse"],
                HausAnzahlInserate = (int)treffer["hausNrInserate"],
                HausOrtschaft = (string)treffer["ortschaftName"],
                HausPLZ = treffer["ortschaftPLZ"].ToString(),
            };
        }
    }
}
