/*
 * Wraps one DataRow of vacancy figures and copies its named columns into typed properties when the
 * object is built. The constructor stores the row and calls Set straight away, so the properties
 * are filled once the object exists. Because the values are copied, later edits to the row are not
 * seen here. The setters are public, so callers can overwrite any value afterwards. Each read is a
 * direct cast, so a missing column, a DBNull value or a differently typed value throws during
 * construction.
 */
using System.Data;

namespace lorveTo.Analysis
{
    public class Analyze_GemInsLeerElement
    {
        //columns
        private DataRow Row;
        public int Idleerflaeche { get; set; }
        public string GemeindeName1 { get; set; }
        public int BfsId1 { get; set; }
        public int Jahr { get; set; }
        public int WohnungsBestand { get; set; }
        public int LeerWohnungMiet_01 { get; set; }
        public int LeerWohnungMiet_02 { get; set; }
        public int LeerWohnungMiet_03 { get; set; }
        public int LeerWohnungMiet_04 { get; set; }
        public int LeerWohnungMiet_05 { get; set; }
        public int LeerWohnungMiet_06Plus { get; set; }
        public int LeerWohnungVerk_01 { get; set; }
        public int LeerWohnungVerk_02 { get; set; }
        public int LeerWohnungVerk_03 { get; set; }
        public int LeerWohnungVerk_04 { get; set; }
        public int LeerWohnungVerk_05 { get; set; }
        public int LeerWohnungVerk_06Plus { get; set; }
        public int DavonEFH { get; set; }
        public int DavonNeubau { get; set; }
        public float Leerwohnungsziffer { get; set; }
        /// <summary>
        /// The row must hold every column that Set reads. A null row throws inside Set, because
        /// nothing checks it first.
        /// </summary>
        public Analyze_GemInsLeerElement(DataRow row)
        {
            Row = row;
            Set();
        }
        private void Set()
        {
            // An (int) cast on a boxed value unboxes it and only works if the column really holds
            // an Int32. A column stored as Int64 or Decimal throws InvalidCastException, even when
            // the number would fit.
            Idleerflaeche = (int)Row["idleerflaeche"];
            // A (string) cast on DBNull.Value throws InvalidCastException, so an empty name field
            // stops construction.
            GemeindeName1 = (string)Row["leerflGemeindeName1"];
            WohnungsBestand = (int)Row["leerflWohnungsBestand"];
            BfsId1 = (int)Row["leerflBfsId1"];
            Jahr = (int)Row["leerflJahr"];
            LeerWohnungMiet_01 = (int)Row["leerflLeerWohnungMiet_01"];
            LeerWohnungMiet_02 = (int)Row["leerflLeerWohnungMiet_02"];
            LeerWohnungMiet_03 = (int)Row["leerflLeerWohnungMiet_03"];
            LeerWohnungMiet_04 = (int)Row["leerflLeerWohnungMiet_04"];
            LeerWohnungMiet_05 = (int)Row["leerflLeerWohnungMiet_05"];
            LeerWohnungMiet_06Plus = (int)Row["leerflLeerWohnungMiet_06Plus"];
            LeerWohnungVerk_01 = (int)Row["leerflLeerWohnungVerk_01"];
            LeerWohnungVerk_02 = (int)Row["leerflLeerWohnungVerk_02"];
            LeerWohnungVerk_03 = (int)Row["leerflLeerWohnungVerk_03"];
            LeerWohnungVerk_04 = (int)Row["leerflLeerWohnungVerk_04"];
            LeerWohnungVerk_05 = (int)Row["leerflLeerWohnungVerk_05"];
            LeerWohnungVerk_06Plus = (int)Row["leerflLeerWohnungVerk_06Plus"];
            DavonEFH = (int)Row["leerflDavonEFH"];
            DavonNeubau = (int)Row["leerflDavonNeubau"];
            // The (float) unboxing cast needs the column to be typed Single. A Double or Decimal
            // column throws here, even though the other properties have already been filled.
            Leerwohnungsziffer = (float)Row["leerflLeerwohnungsziffer"];
       
        }
    }
}
