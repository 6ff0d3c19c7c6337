/*
 * Provides the locality search for the shared ImoCommander_Suche dialog. Suchen searches by name
 * and PLZ, by name alone or by PLZ alone, and adds a display column. Uebernehmen turns the chosen
 * row into an OrtschaftAuswahl that also carries the municipality and canton.
 */
using System.Data;
using imoAPI;
using lorveTo.Analysis;

namespace jalreLin
{
    /// <summary>
    /// Searches a locality by its name, its postcode or both; Auswahl holds the chosen locality with its DBase id.
    /// </summary>
    public partial class ImoCommander_AuswahlOrtschaft : ImoCommander_Suche
    {
        public ImoCommander_AuswahlOrtschaft()
        {
            InitializeComponent();
        }

        public OrtschaftAuswahl Auswahl { get; private set; }

        protected override DataTable Suchen()
        {
            string ortschaft = textBoxOrtschaft.Text.Trim();
            int? plz = Zahl(textBoxPLZ);
            var api = new APITransformedData();
            DataTable treffer;
            // The combined search runs only when both fields are filled; with neither filled, null
            // is returned and nothing is searched.
            if (ortschaft != "" && plz.HasValue) treffer = api.SearchOrtschaftAuswahl(ortschaft, plz.Value);
            else if (ortschaft != "") treffer = api.SearchOrtschaftAuswahl(ortschaft);
            else if (plz.HasValue) treffer = api.SearchOrtschaftAuswahl(plz.Value);
            else return null;
            // Each hit shows as PLZ, name and then municipality and canton in brackets, for
            // example "3000 Bern (Bern, BE)". The numeric PLZ is converted to text for this.
            treffer.Columns.Add("Anzeige", typeof(string), "Convert(ortschaftPLZ, 'System.String') + ' ' + ortschaftName + ' (' + gemeindeName + ', ' + kantonKuerzel + ')'");
            return treffer;
        }

        protected override void Uebernehmen(DataRow treffer)
        {
            // Unlike in the house search, the PLZ is kept as an int here, so the column must hold
            // integers.
            Auswahl = new OrtschaftAuswahl
            {
                IdArt = AuswahlNachIdOderDbase.dbaseId,
                IdOrtschaft = (int)treffer["idortschaft"],
                NameOrtschaft = (string)treffer["ortschaftName"],
                PLZOrtschaft = (int)treffer["ortschaftPLZ"],
                IdGemeinde = (int)treffer["idgemeinde"],
                GemeineName = (string)treffer["gemeindeName"],
                Kanton = (string)treffer["kantonKuerzel"],
                OrtschaftDBaseId = (string)treffer["ortschaftDBaseId"],
            };
        }
    }
}
