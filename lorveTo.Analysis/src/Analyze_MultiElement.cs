/*
 * Condenses a list of Analyze_InseratElement into one summary for a multi-element view. The
 * constructor stores the list and Process runs the setters in a fixed order. ElementStd is the
 * element with the most Attribute entries and LastDateTime is the latest DateTime. Flaeche and
 * Geschoss come from the first element only. With an empty list ElementStd is null, Flaeche is 0,
 * LastDateTime is DateTime.MinValue, HasGeschoss is false and IsMieteUndKaufen is true.
 */
namespace lorveTo.Analysis
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #endregion

    public class Analyze_MultiElement
    {
        #region Public Properties

        public int LastPrice { get; set; }

        public DateTime LastDateTime { get; set; }

        public string Geschoss { get; set; }

        public bool HasGeschoss { get; set; }

        public int Flaeche { get; set; }

        public bool HasFlaeche { get; set; }

        public bool IsMiete { get; set; }

        public bool IsKaufen { get; set; }

        public bool IsMieteUndKaufen { get; set; }
     
        public List<PreisVerlauf> Preisverlaeufe { get; set; }

        public List<Analyze_InseratElement> Elements { get; set; }

        public Analyze_InseratElement ElementStd { get; set; }

        #endregion

        #region Constructors and Destructors

        public Analyze_MultiElement(List<Analyze_InseratElement> elements)
        {
            Elements = elements;
            Process();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Diese Methode definiert das beste Element
        /// als Standard für die Ansicht
        /// </summary>
        private void Process()
        {
            SetElementStd();
            SetFlaeche();
            SetLastDateTime();
            SetStockwerk();
            SetMieteKaufen();
        }

        /// <summary>
        /// Hier wird das beste Element identifiziert,
        /// das für die Mutliansicht gezeigt wird.
        /// </summary>
        private void SetElementStd()
        {
            // OrderByDescending is a stable sort, so on equal counts the earliest element in
            // Elements wins. For counts 3, 5, 5 the second element is chosen.
            this.ElementStd = this.Elements.OrderByDescending(result => result.Attribute.Count).FirstOrDefault();
        }
        private void SetFlaeche()
        {
            // Only values above 1 set HasFlaeche, so a first element with area 0 or 1 counts as
            // having no area.
            Flaeche = this.Elements.Select(result => result.Flaeche).FirstOrDefault();
            if (Flaeche > 1) HasFlaeche = true;
        }

        private void SetLastDateTime()
        {
            // The latest timestamp across all elements, not the one of ElementStd.
            LastDateTime =this.Elements.OrderByDescending(result => result.DateTime).Select(result => result.DateTime).FirstOrDefault();
        }

        private void SetStockwerk()
        {
            // Both the flag and the floor value come from the first element. Later elements are
            // not consulted even if they have a floor.
            HasGeschoss = this.Elements.Select(result => result.HasGeschoss).FirstOrDefault();
            if (HasGeschoss)
            {
                Geschoss = this.Elements.Select(result => result.Geschoss).FirstOrDefault();
            }
        }

        private void SetPreise()
        {

        }
       
        private void SetMieteKaufen()
        {
            // Both queries are deferred and are re-run by each Any call below.
            IEnumerable<Analyze_InseratElement> elementsMiete = from result in Elements where result.IsMiete == true select result;
            IEnumerable<Analyze_InseratElement> elementsKauf= from result in Elements where result.IsKaufen == true select result;
            // Exactly one of the three flags is set. The final branch also catches lists where no
            // element is rental or purchase, including an empty list.
            if (elementsMiete.Any() && !elementsKauf.Any())
            {
                IsMiete = true;
            }
            else if (elementsKauf.Any() && !elementsMiete.Any())
            {
                IsKaufen = true;
            }
            else
            {
                IsMieteUndKaufen = true;
            }
        }

        #endregion

        #region Print
        void Print()
        {
            Console.WriteLine("===========");
            Console.WriteLine("ANGABEN ZUM MULTIELEMENT");
        }

        #endregion

    }

    /// <summary>
    /// Pairs a date with a price as entries of Preisverlaeufe.
    /// </summary>
    public struct PreisVerlauf
    {
        public DateTime Datum { get; set; }

        public int Preis { get; set; }
    }

}
