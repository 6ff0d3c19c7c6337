/*
 * Wraps one DataRow of a municipality's rate figures and copies 20 named columns into typed
 * properties in the constructor. The income, wealth, profit and capital groups are read the same
 * way as in Set. BfsId and Jahr have private setters, so only Set assigns them. All other
 * properties can be changed from outside. Print writes a short block to the console that mixes the
 * copied properties with raw row values read by position.
 */
using System;
using System.Data;

namespace lorveTo.Analysis
{
    public class Analyze_GemInsSteuerElement
    {
        private DataRow Row;
        /// <summary>
        /// Fills every property immediately, so a row without one of the expected columns throws
        /// here rather than when a property is read later.
        /// </summary>
        public Analyze_GemInsSteuerElement(DataRow row)
        {
            Row = row;
            Set();
        }
        /// <summary>
        /// The private setter keeps the identifier and year as they came from the row. Together
        /// they identify which municipality and year the record belongs to.
        /// </summary>
        public int BfsId { get; private set; }
        public int Jahr { get; private set; }

        public int IdSteuerfuess { get; set; }
        public string Gemeinde { get; set; }
        public float Einkommen_Kanton { get; set; }
        public float Einkommen_Gemeinde { get; set; }
        public float Einkommen_Ref { get; set; }
        public float Einkommen_Kat { get; set; }
        public float Einkommen_Chr { get; set; }

        public float Vermoegen_Kanton { get; set; }

        public float Vermoegen_Gemeinde { get; set; }

        public float Vermoegen_Ref { get; set; }

        public float Vermoegen_Kat { get; set; }

        public float Vermoegen_Chr { get; set; }

        public float Gewinn_Kanton { get; set; }

        public float Gewinn_Gemeinde { get; set; }

        public float Gewinn_Kirche { get; set; }

        public float Kapital_Kanton { get; set; }

        public float Kapital_Gemeinde { get; set; }

        public float Kapital_Kirche { get; set; }





        /// <summary>
        /// Column names carry the "steuerf" prefix, and some differ from the property names. For
        /// example, IdSteuerfuess reads "idsteuerfuesse" and BfsId reads "steuerfBfsId1". A column
        /// rename must be matched here.
        /// </summary>
        private void Set()
        {
            IdSteuerfuess = (int)Row["idsteuerfuesse"];
            Gemeinde = (string)Row["steuerfGemeindeName"];
            BfsId = (int)Row["steuerfBfsId1"];
            Jahr = (int)Row["steuerfJahr"];
            // Each (float) cast unboxes, so these columns must be stored as Single. A Double
            // column throws InvalidCastException.
            Einkommen_Kanton = (float)Row["steuerfEinkommen_Kanton"];
            Einkommen_Gemeinde = (float)Row["steuerfEinkommen_Gemeinde"];
            Einkommen_Ref = (float)Row["steuerfEinkommen_Ref"];
            Einkommen_Kat = (float)Row["steuerfEinkommen_Kat"];
            Einkommen_Chr = (float)Row["steuerfEinkommen_Chr"];

            Vermoegen_Kanton = (float)Row["steuerfVermoegen_Kanton"];
            Vermoegen_Gemeinde = (float)Row["steuerfVermoegen_Gemeinde"];
            Vermoegen_Ref = (float)Row["steuerfVermoegen_Ref"];
            Vermoegen_Kat = (float)Row["steuerfVermoegen_Kat"];
            Vermoegen_Chr = (float)Row["steuerfVermoegen_Chr"];

            Gewinn_Kanton = (float)Row["steuerfGewinn_Kanton"];
            Gewinn_Gemeinde = (float)Row["steuerfGewinn_Gemeinde"];
            Gewinn_Kirche = (float)Row["steuerfGewinn_Kirche"];

            Kapital_Kanton = (float)Row["steuerfKapital_Kanton"];
            Kapital_Gemeinde = (float)Row["steuerfKapital_Gemeinde"];
            Kapital_Kirche = (float)Row["steuerfKapital_Kirche"];

        }

        /// <summary>
        /// Prints a labelled property and, on the next line, the raw row value at a fixed position,
        /// so the two can be compared by eye.
        /// </summary>
        public void Print()
        {
            Console.WriteLine("===============");
            Console.WriteLine(Gemeinde);
            Console.WriteLine("EINKOMMEN KANTON: " + Einkommen_Kanton.ToString());
            // Row[4] is read by ordinal, not by name. Which column it shows depends on the column
            // order of the table that produced the row.
            Console.WriteLine((Row[4].ToString()));

            Console.WriteLine("VERMOEGEN KANTON: " + Vermoegen_Kanton.ToString());
            // Index 9 is also positional. Reordering the query's columns changes what is printed
            // here but not the labelled line above it.
            Console.WriteLine((Row[9].ToString()));
            Console.WriteLine("===============");
            Console.WriteLine();

        }


    }
}
