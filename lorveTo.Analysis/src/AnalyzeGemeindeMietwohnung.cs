/*
 * Summarizes rental prices for apartment-type listings: the constructor runs Process, which first
 * filters and date-sorts the given listings into Mietobjekte and then fills the eight price
 * statistics from them. Total prices and yearly prices per square metre each get a highest,
 * lowest, median and mean value, all rounded to int.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorveTo.Analysis
{
    public class AnalyzeGemeindeMietwohnung
    {
        public List<Analyze_InseratElement> Objekte { get; set; }
        /// <summary>
        /// Holds only the listings that passed the filter in SetPreiseProM2ProJahr, ordered by
        /// DateTime; every statistic is computed from this list.
        /// </summary>
        public List<Analyze_InseratElement> Mietobjekte { get; set; }

        public int PreisGesamtHoechster { get; set; }
        public int PreisGesamtTiefster { get; set; }
        public int PreisGesamtMedian { get; set; }
        public int PreisGesamtDurchschnitt { get; set; }

        public int PreisProM2Hoechster { get; set; }
        public int PreisProM2Tiefster { get; set; }
        public int PreisProM2Median { get; set; }
        public int PreisProM2Durchschnitt { get; set; }

        public AnalyzeGemeindeMietwohnung(List<Analyze_InseratElement> objekte)
        {
            Objekte = objekte;

            Process();
        }

        /// <summary>
        /// SetPreiseProM2ProJahr must run first, because CalculateWerte reads Mietobjekte, which is
        /// only assigned there.
        /// </summary>
        private void Process()
        {
            SetPreiseProM2ProJahr();
            CalculateWerte();
        }

        private void CalculateWerte()
        {
            PreisGesamtHoechster = Mietobjekte.Select(x => x.Preis).Max();
            PreisGesamtTiefster = Mietobjekte.Select(x => x.Preis).Min();

            var preise = Mietobjekte.Select(x => x.Preis).Select(Convert.ToDecimal).ToArray();
            PreisGesamtMedian = Median(preise);
            PreisGesamtDurchschnitt = Durchschnitt(preise);

            PreisProM2Hoechster = Mietobjekte.Select(x => x.PreisProM2ProJahr).Max();
            PreisProM2Tiefster = Mietobjekte.Select(x => x.PreisProM2ProJahr).Min();

            var preiseProM2 = Mietobjekte.Select(x => x.PreisProM2ProJahr).Select(Convert.ToDecimal).ToArray();
            PreisProM2Median = Median(preiseProM2);
            PreisProM2Durchschnitt = Durchschnitt(preiseProM2);
        }

        private void SetPreiseProM2ProJahr()
        {
            // A listing is kept only if it is a rental, has a valid date and a per-square-metre
            // price, and is an Attika, Dachwohnung, Terrassenwohnung or Wohnung.
            var results = Objekte
                .Where(result => result.IsMiete)
                .Where(result => result.HasValidDateTime)
                .Where(result => result.HasPreisProM2ProJahr)
                .Where(result =>
                    result.ObjektArtes == ObjektArt.Attika ||
                    result.ObjektArtes == ObjektArt.Dachwohnung ||
                    result.ObjektArtes == ObjektArt.Terrassenwohnung ||
                    result.ObjektArtes == ObjektArt.Wohnung
                )
                .OrderBy(result => result.DateTime);


            Mietobjekte = results.ToList();
        }


        /// <summary>
        /// Averages the two middle values of the sorted array: for 4 values the index is 1.5, so
        /// ys[1] and ys[2] are used; for 5 the index is 2.0, and both reads hit ys[2].
        /// </summary>
        private int Median(decimal[] xs)
        {
            var ys = xs.OrderBy(x => x).ToList();
            var index = (ys.Count - 1) / 2.0;
            return Convert.ToInt32((ys[(int)(index)] + ys[(int)(index + 0.5)]) / 2);
        }

        private int Durchschnitt(int[] xs)
        {
            var size = xs.Length;

            int result = 0;

            for (int i = 0; i < size; i++)
            {
                result += xs[i];
            }

            return result / size;
        }
        /// <summary>
        /// Sums in decimal and rounds the quotient with Convert.ToInt32, which rounds halves to
        /// even, so 2.5 becomes 2.
        /// </summary>
        private int Durchschnitt(decimal[] xs)
        {
            var size = xs.Length;

            decimal result = 0;

            for (int i = 0; i < size; i++)
            {
                result += xs[i];
            }

            return Convert.ToInt32(result / size);
        }
    }
}
