/*
 * Copies the columns of one DataRow into typed properties when constructed. The row stays
 * referenced in a private property, and Set reads it exactly once.
 */
using System;
using System.Data;

namespace lorveTo.Analysis.MODEL
{
    public class Analyze_Gemeinde
    {
        private DataRow Row { get; set; }
        public Int32 idgemeinde { get; set; }
        public String gemeindeName { get; set; }
        public Int32 gemeindeNrBfs { get; set; }
        public String gemeindeSprache { get; set; }
        public string gemeindeDBaseId { get; set; }
        public Int32 kanton_idkanton { get; set; }

        public Analyze_Gemeinde(DataRow row)
        {
            Row = row;
            Set();
        }

        private void Set()
        {
            // Direct casts need the boxed value to be exactly this type, so a DBNull or a
            // different numeric type in any column throws InvalidCastException.
            idgemeinde = (Int32)Row["idgemeinde"];
            gemeindeName = (String)Row["gemeindeName"];
            gemeindeNrBfs = (Int32)Row["gemeindeNrBfs"];
            gemeindeSprache = (String)Row["gemeindeSprache"];
            gemeindeDBaseId = (String)Row["gemeindeDBaseId"];  
            kanton_idkanton = (Int32)Row["kanton_idkanton"];
        }


    }
}
