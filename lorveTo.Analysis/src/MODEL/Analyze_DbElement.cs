/*
 * Pairs a GUID string with a DataTable, both freely settable.
 */
using System.Data;

namespace lorveTo.Analysis.MODEL
{
    public class Analyze_DbElement
    {
        public string GUID { get; set; }

        public DataTable dataTable { get; set; }
    }
}
