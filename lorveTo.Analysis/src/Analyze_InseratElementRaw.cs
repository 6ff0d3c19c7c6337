/*
 * Copies five columns of a raw listing row into properties during construction. Each value is
 * unboxed with a direct cast, so a missing column, DBNull or a different stored type throws and
 * the object is not created. ErstmalsGefunden stays text rather than a DateTime.
 */
using System.Data;

namespace lorveTo.Analysis
{
    public class Analyze_InseratElementRaw
    {
        /// <summary>
        /// Kept after construction but not read again.
        /// </summary>
        private DataRow Row;

        public int InseratNr { get; set; }

        public string Eintrag { get; set; }

        public string EintragTrash { get; set; }

        public string ErstmalsGefunden { get; set; }

        public string EintragLang { get; set; }




        public Analyze_InseratElementRaw(DataRow row)
        {
            Row = row;
            Process();
        }

        private void Process()
        {
            SetInseratNr();

            SetEintrag();
            SetEintragTrash();
            SetErstmalsGefunden();
            SetEintragLang();
        }

        private void SetInseratNr()
        {
            InseratNr = (int)Row["inseratNr"];
        }

        private void SetEintrag()
        {
            Eintrag = (string)Row["eintrag"];
        }

        private void SetEintragTrash()
        {
            EintragTrash = (string)Row["eintragTrash"];
        }

        private void SetErstmalsGefunden()
        {
            ErstmalsGefunden = (string)Row["erstmalsGefunden"];
        }

        private void SetEintragLang()
        {
            EintragLang = (string)Row["eintragLang"];
        }
    }
}
