/*
 * Collects listing rows as short-form Analyze_InseratElement objects in Objekte and derives
 * Mietobjekte from them: the rental listings (IsMiete), sorted by ascending Preis. Mietobjekte is
 * a separate snapshot, so after AddVergleichsObjekte it shows the new rows only once
 * ReevaluateObjekte has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace lorveTo.Analysis
{
    public class AnalyzeVergleichsObjekt
    {

        public List<Analyze_InseratElement> Objekte { get; set; }

        public List<Analyze_InseratElement> Mietobjekte { get; set; }


        public AnalyzeVergleichsObjekt()
        {
            Objekte = new List<Analyze_InseratElement>();

            // Objekte is still empty here, so Mietobjekte starts empty until ReevaluateObjekte is
            // called.
            createMietobjekte();
        }

        /// <summary>
        /// Only appends, so adding the same table twice duplicates its listings. It also writes
        /// each element's attribute count and the running total to the console.
        /// </summary>
        public void AddVergleichsObjekte(DataTable dt)
        {
            foreach (DataRow d in dt.Rows)
            {
                var ie = new Analyze_InseratElement(d, InseratElementLaenge.Short);
                Console.WriteLine("ATS: " + ie.Attribute.Count.ToString());
                Objekte.Add(ie);
                Console.WriteLine(Objekte.Count);
            }
        }

        private void createMietobjekte()
        {

            Mietobjekte = new List<Analyze_InseratElement>();

            Mietobjekte = Objekte.Where(result => result.IsMiete).OrderBy(result => result.Preis).ToList();

        }

        public void ReevaluateObjekte()
        {
            Mietobjekte.Clear();

            createMietobjekte();
        }

    }
}
