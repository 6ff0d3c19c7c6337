using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lorveTo.Analysis
{
    /// <summary>
    /// Analysiert Inseraten-Elemente auf einen repräsentativen Anteil von Geschossen + Fläche
    /// </summary>
    public class Analyse_MultiElementProcessor
    {
        /// <summary>
        /// Elemente für Analyse
        /// </summary>
        private List<Analyze_InseratElement> Elements { get; set; }

        /// <summary>
        /// Resets the shared Analyze_HausDB.MultiElements list on every construction, so groups
        /// from an earlier processor are discarded. The element list is stored by reference, not
        /// copied.
        /// </summary>
        public Analyse_MultiElementProcessor(List<Analyze_InseratElement> elements)
        {
            this.Elements = elements;
            Analyze_HausDB.MultiElements = new List<Analyze_MultiElement>();
        }

        public void Process(MultiElementProcessorGEN processorGen)
        {
            // Any value other than gen0 or gen1 falls through without adding anything, leaving the
            // shared list empty.
            switch (processorGen)
            {
                case MultiElementProcessorGEN.gen0: ProcessGen0(); break;
                case MultiElementProcessorGEN.gen1: ProcessGen1(); break;
            }
        }

        /// <summary>
        /// Jedes Element wird einzeln als Multi-Element übernommen
        /// </summary>
        private void ProcessGen0()
        {
            // Linq Abfrage
            IEnumerable<Analyze_InseratElement> queryElements =
                from result in Elements
                select result;

            // füge Multi-Elemente hinzu
            foreach (var item in queryElements)
            {
                // Each listing is wrapped in a one-item list, so no listing is filtered out in
                // this mode.
                Analyze_MultiElement mE = new Analyze_MultiElement(new List<Analyze_InseratElement> { item });
                Analyze_HausDB.MultiElements.Add(mE);
            }

        }

        private void ProcessGen1()
        {
            //Group the results by area and floor
            var resultsGrouped =
                from result in Elements
                where result.HasFlaeche && result.HasGeschoss
                group result by new { result.Flaeche, result.Geschoss } into g
                select g;

            // Elements missing either a floor area or a floor value are dropped entirely. Equal
            // (Flaeche, Geschoss) pairs share one group, e.g. three listings at 80 on floor 2
            // become one multi-element of three.
            foreach (var item in resultsGrouped)
            {
                // Multielement 
                Analyze_MultiElement mE = new Analyze_MultiElement(item.ToList());

                // add multi element
                Analyze_HausDB.MultiElements.Add(mE);
            }
        }

    }
}
