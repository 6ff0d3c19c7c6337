/*
 * Provides the municipality search for the shared ImoCommander_Suche dialog. Suchen runs a search
 * by name, adding the canton when one is given, and adds a display column. Uebernehmen turns the
 * chosen row into a GemeindeAuswahl.
 */
using System.Data;
using imoAPI;
using lorveTo.Analysis;

namespace jalreLin
{
    /// <summary>
    /// Searches a municipality by its name, within a canton when one is given; Auswahl holds the chosen municipality with its DBase id.
    /// </summary>
    public partial class ImoCommander_AuswahlGem : ImoCommander_Suche
    {
        public ImoCommander_AuswahlGem()
        {
            InitializeComponent();
        }

        public GemeindeAuswahl Auswahl { get; private set; }

        protected override DataTable Suchen()
        {
            string gemeinde = textBoxGemeinde.Text.Trim(), kanton = textBoxKanton.Text.Trim();
            // With no name given, nothing is searched and null is returned.
            if (gemeinde == "") return null;
            var api = new APITransformedData();
            DataTable treffer = kanton == "" ? api.SearchGemeindeAuswahl(gemeinde) : api.SearchGemeindeAuswahl(gemeinde, kanton);
            // The computed column shows each hit as name and canton, for example "Bern (BE)".
            treffer.Columns.Add("Anzeige", typeof(string), "gemeindeName + ' (' + kantonKuerzel + ')'");
            return treffer;
        }

        protected override void Uebernehmen(DataRow treffer)
        {
            // The casts require idgemeinde to be an int and the text columns to be strings in the
            // result table.
            Auswahl = new GemeindeAuswahl
            {
                IdArt = AuswahlNachIdOderDbase.dbaseId,
                IdGemeindeAusgewaehlt = (int)treffer["idgemeinde"],
                GemeindeNameAusgewaehlt = (string)treffer["gemeindeName"],
                GemeindeKantonAusgewaehlt = (string)treffer["kantonKuerzel"],
                GemeindeDBaseId = (string)treffer["gemeindeDBaseId"],
            };
        }
    }
}
