/*
 * Maps one DataRow of locality data into typed properties by column names that differ from the
 * property names. The constructor copies all values at once, and every cast throws when a value is
 * DBNull or of another type.
 */
using System;
using System.Data;

namespace lorveTo.Analysis.MODEL
{
    public class Analyze_Ortschaft
    {
        public string OrtschaftsName { get; set; }
        public Int32 PLZ { get; set; }

        public Int32 Zusatzziffer { get; set; }

        /// <summary>
        /// This and OrtschaftId have private setters, so only Set, which runs from the constructor,
        /// assigns them.
        /// </summary>
        public Int32 GemeindeId { get; private set; }
        public Int32 OrtschaftId { get; private set; }
        public Double KoordWGS84LongitudeXEast { get; set; }

        public Double KoordWGS84LatitudeYNorth { get; set; }
        public string ortschaftDBaseId { get; set; }

        private DataRow Row { get; set; }

        public Analyze_Ortschaft(DataRow row)
        {
            Row = row;
            Set();
        }

        private void Set()
        {
            // The PLZ property comes from ortschaftPLZ, and OrtschaftId from idortschaft.
            OrtschaftsName = (String)Row["ortschaftName"];
            PLZ = (Int32)Row["ortschaftPLZ"];
            KoordWGS84LongitudeXEast = (Double)Row["ortschaftWGS84LongitudeXEast"];
            KoordWGS84LatitudeYNorth = (Double)Row["ortschaftWGS84LatitudeYNorth"];
            OrtschaftId = (Int32)Row["idortschaft"];
            GemeindeId = (Int32)Row["gemeinde_idgemeinde"];
            Zusatzziffer = (Int32)Row["ortschaftZusatzZiff"];
            ortschaftDBaseId = (String)Row["ortschaftDBaseId"];
        }
    }
}
