/*
 * Copies one DataRow into typed properties. The constructor stores the row and Set fills every
 * property at once with direct unboxing casts, so each listed column must exist and hold exactly
 * the cast type. Print writes the values to the console.
 */
namespace lorveTo.Analysis
{
    #region Using Directives

    using System;
    using System.Data;

    #endregion

    public class Analyze_GemInsAnaElement
    {
        /// <summary>
        /// Kept after construction and read only by Set.
        /// </summary>
        private DataRow Row;

        public int Idanalytics { get; set; }

        public int BfsId { get; private set; }

        public int Jahr { get; private set; }

        public string Gemeinde { get; set; }

        public int Einwohnerzahl { get; set; }

        public int AuslaenderZahl { get; set; }

        public float AuslaenderProzent { get; set; }

        public Analyze_GemInsAnaElement(DataRow row)
        {
            Row = row;
            Set();
        }

        private void Set()
        {
            // Unboxing casts need exact types: a DBNull, long or short value in these columns
            // throws InvalidCastException.
            this.Idanalytics = (int)Row["idanalytics"];
            this.Gemeinde = (string)Row["analyticsGemeinde"];
            this.BfsId = (int)Row["analyticsBfsId"];
            this.Jahr = (int)Row["analyticsJahr"];
            this.Einwohnerzahl = (int)Row["analyticsEinwohnerzahl"];
            this.AuslaenderZahl = (int)Row["analyticsAuslaenderZahl"];
            // The column must hold System.Single; a double stored here fails the cast even though
            // the value would fit.
            this.AuslaenderProzent = (float)Row["analyticsAuslaenderProzent"];
        }

        private void Print()
        {
            Console.WriteLine("======");
            Console.WriteLine("ID" + this.BfsId);
            Console.WriteLine("GEM:" + this.Gemeinde);
            Console.WriteLine("EINWOHNER:" + this.Einwohnerzahl);
            Console.WriteLine("AUSLAENDER:" + this.AuslaenderZahl);
            Console.WriteLine("AUSLAENDER PROZ" + this.AuslaenderProzent);
            Console.WriteLine("======");
            Console.WriteLine();
        }
    }
}
