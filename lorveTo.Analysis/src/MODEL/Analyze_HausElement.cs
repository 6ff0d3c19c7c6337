/*
 * Builds a house element from one DataRow in one of two modes. The full mode copies every column
 * into the matching property. The update mode reads only the id, the address and the locality id,
 * and sets the rent and buy figures to zero. Properties that neither mode sets keep their type
 * defaults: null strings, zero numbers and DateTime.MinValue. Every value is read with a direct
 * cast, so a DBNull value or a column of another type throws InvalidCastException.
 */
using System;
using System.Data;

namespace lorveTo.Analysis.MODEL
{
    public class Analyze_HausElement
    {
        public Int32 idhaus { get; set; }
        public String hausAdresseFull { get; set; }
        public Int32 hausHasMieten { get; set; }
        public Int32 hausMieten50 { get; set; }
        public Int32 hausMieten75 { get; set; }
        public Int32 hausMieten25 { get; set; }
        public Int32 hausHasKaufen { get; set; }
        public Int32 hausKaufen50 { get; set; }
        public Int32 hausKaufen75 { get; set; }
        public Int32 hausKaufen25 { get; set; }
        public Int32 hausNrInserate { get; set; }
        public DateTime hausLastInserat { get; set; }
        public Boolean hausHasUpdate { get; set; }
        public Int32 hausGrEgid { get; set; }
        public Int32 hausGrEgid2 { get; set; }
        public String hausGrStrassenName { get; set; }
        public String hausGrStrassenNummer { get; set; }
        public Int32 hausGrPlz { get; set; }
        public Int32 hausGrZusatzZiff { get; set; }
        public String hausGrOrtschaftName { get; set; }
        public Double hausGrWGS84LatitudeYNorth { get; set; }
        public Double hausGrWGS84LongitudeXEast { get; set; }
        public String hausGrStrassenSprache { get; set; }
        public Int32 ortschaft_idortschaft { get; set; }
        public Boolean addressUpdateRequired { get; set; }
        private DataRow Row { get; set; }

        /// <summary>
        /// A call with only a row binds to the one-parameter constructor below, so this one runs
        /// only when the Boolean is passed. ProcessUpdate runs whether it is true or false.
        /// </summary>
        public Analyze_HausElement(DataRow row, Boolean updateModus = true)
        {
            Row = row;
            ProcessUpdate();
        }

        public Analyze_HausElement(DataRow row)
        {
            Row = row;
            Process();
        }


        /// <summary>
        /// Needs every listed column to exist and hold a non-null value of the cast type, or the
        /// indexer or the cast throws.
        /// </summary>
        private void Process()
        {
            hausAdresseFull = (String)Row["hausAdresseFull"];
            idhaus = (Int32)Row["idhaus"];
            hausHasMieten = (Int32)Row["hausHasMieten"];
            hausMieten50 = (Int32)Row["hausMieten50"];
            hausMieten75 = (Int32)Row["hausMieten75"];
            hausMieten25 = (Int32)Row["hausMieten25"];
            hausHasKaufen = (Int32)Row["hausHasKaufen"];
            hausKaufen50 = (Int32)Row["hausKaufen50"];
            hausKaufen75 = (Int32)Row["hausKaufen75"];
            hausKaufen25 = (Int32)Row["hausKaufen25"];
            hausNrInserate = (Int32)Row["hausNrInserate"];
            // The column must hold a DateTime, and a DBNull value here throws, like in every other
            // column.
            hausLastInserat = (DateTime)Row["hausLastInserat"];
            hausHasUpdate = (Boolean)Row["hausHasUpdate"];
            hausGrEgid = (Int32)Row["hausGrEgid"];
            hausGrEgid2 = (Int32)Row["hausGrEgid2"];
            hausGrStrassenName = (String)Row["hausGrStrassenName"];
            hausGrStrassenNummer = (String)Row["hausGrStrassenNummer"];
            hausGrPlz = (Int32)Row["hausGrPlz"];
            hausGrZusatzZiff = (Int32)Row["hausGrZusatzZiff"];
            hausGrOrtschaftName = (String)Row["hausGrOrtschaftName"];
            hausGrWGS84LatitudeYNorth = (Double)Row["hausGrWGS84LatitudeYNorth"];
            hausGrWGS84LongitudeXEast = (Double)Row["hausGrWGS84LongitudeXEast"];
            hausGrStrassenSprache = (String)Row["hausGrStrassenSprache"];
            ortschaft_idortschaft = (Int32)Row["ortschaft_idortschaft"];
        }

        /// <summary>
        /// Sets none of the street, postcode or coordinate fields, so they keep their defaults.
        /// </summary>
        private void ProcessUpdate()
        {
            idhaus = (Int32)Row["idhaus"];
            // Reads the column hausAdresse, not hausAdresseFull, so rows used in update mode need
            // that column name.
            hausAdresseFull = (String)Row["hausAdresse"];
            ortschaft_idortschaft = (Int32)Row["ortschaft_idortschaft"];
            hausHasMieten = 0;
            hausMieten50 = 0;
            hausMieten75 = 0;
            hausMieten25 = 0;
            hausHasKaufen = 0;
            hausKaufen50 = 0;
            hausKaufen75 = 0;
            hausKaufen25 = 0;
            // hausNrInserate and hausLastInserat are not touched here and stay 0 and
            // DateTime.MinValue.
            hausHasUpdate = false;
        }


    }
}
