/*
 * Static helpers that return a rounded median and a truncated integer mean.
 */
using System;
using System.Linq;


namespace lorveTo.Analysis
{
    public static class Calculator
    {
        public static int Median(decimal[] xs)
        {
            var ys = xs.OrderBy(x => x).ToList();
            // Example: four sorted values average indexes 1 and 2 (mid 1.5), while three use index
            // 1 twice. An empty array throws.
            double mid = (ys.Count - 1) / 2.0;
            return Convert.ToInt32((ys[(int)(mid)] + ys[(int)(mid + 0.5)]) / 2);
        }

        public static int Durchschnitt(int[] xs)
        {
            int count = xs.Length;
            int durchschnitt = 0;

            for (int i = 0; i < count; i++)
            {
                durchschnitt = durchschnitt + xs[i];
            }


            // A zero sum returns 0 without dividing, so an empty array gives 0. Otherwise integer
            // division truncates: {1, 2} gives 1.
            if (durchschnitt != 0)
            {
                return durchschnitt / count;
            }
            else
            {
                return 0;
            }
        }
    }
}
