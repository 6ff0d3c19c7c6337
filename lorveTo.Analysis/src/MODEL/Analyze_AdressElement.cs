/*
 * Turns one DataRow of a building register into a read-only object. The constructor stores the row
 * and Process copies thirteen columns into properties whose setters are private, so the values
 * cannot change after construction. Every cast is a direct unboxing, so each column must exist and
 * hold exactly Int32, String or Double. A DBNull or a differently typed number throws
 * InvalidCastException while the object is being built.
 */
namespace lorveTo.Analysis.MODEL
{
    #region Using Directives
    using System.Data;

    #endregion

    public class Analyze_AdressElement
    {
        #region Public Properties

        public int idgebaeudeRegister { get; private set; }

        public int grEgid { get; private set; }

        public int grEgid2 { get; private set; }

        public string grStrassenName { get; private set; }

        public string grStrassenNummer { get; private set; }

        public int grPLZ { get; private set; }

        public int grZusatzZiff { get; private set; }

        public string grOrtschaftName { get; private set; }

        public double grWGS84LatitudeYNorth { get; private set; }

        public double grWGS84LongitudeXEast { get; private set; }

        public string grStrassenSprache { get; private set; }

        public int ortschaft_idortschaft { get; private set; }

        public int gemeinde_idgemeinde { get; private set; }

        /// <summary>
        /// Kept privately after the copy. Nothing else reads it.
        /// </summary>
        private DataRow Row { get; set; }

        #endregion

        #region Constructors and Destructors

        public Analyze_AdressElement(DataRow row)
        {
            Row = row;
            Process();
        }

        /// <summary>
        /// Diese Methode befüllt 
        /// die Properties der Klasse mit
        /// den Werten der DataRow
        /// </summary>
        private void Process()
        {
            this.idgebaeudeRegister = (int)this.Row["idgebaeudeRegister"];
            this.grEgid = (int)this.Row["grEgid"];
            this.grEgid2 = (int)this.Row["grEgid2"];
            this.grStrassenName = (string)this.Row["grStrassenName"];
            // The street number stays a string and is not parsed.
            this.grStrassenNummer = (string)this.Row["grStrassenNummer"];
            this.grPLZ = (int)this.Row["grPLZ"];
            this.grZusatzZiff = (int)this.Row["grZusatzZiff"];
            this.grOrtschaftName = (string)this.Row["grOrtschaftName"];
            // Both coordinates require Double columns. A decimal or float column fails the cast.
            this.grWGS84LatitudeYNorth = (double)this.Row["grWGS84LatitudeYNorth"];
            this.grWGS84LongitudeXEast = (double)this.Row["grWGS84LongitudeXEast"];
            this.grStrassenSprache = (string)this.Row["grStrassenSprache"];
            this.ortschaft_idortschaft = (int)this.Row["ortschaft_idortschaft"];
            this.gemeinde_idgemeinde = (int)this.Row["gemeinde_idgemeinde"];
        }

        #endregion
    }
}
