/*
 * Saves a DataTable as XML and loads it back through a DataSet, returning its first table, which
 * throws if none was read.
 */
using System.Data;

namespace lorveTo
{
    public class lorveToXml
    {
        public lorveToXml()
        {
        }

        public void WriteDtXml(string path, DataTable dt)
        {
            dt.WriteXml(path);
        }

        public DataTable ReadDtXml(string path)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            return ds.Tables[0];
        }
    }
}
