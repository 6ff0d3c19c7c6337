/*
 * Works on the static region list in Analyze_RegionDB: it finds regions by their GUID string,
 * edits and deletes them, loads their inserate, and saves them to or loads them from an XML file.
 * All file work goes through the shared Analyze_RegionDB.WorkTable. Saving must build a fresh
 * table, fill it and then write it. Loading reads the file into WorkTable first and only then
 * rebuilds the region list from its rows. Inserate are fetched through Analyze_Retriever and
 * cached per region by its IsDownloaded flag.
 */
using System;
using System.Data;
using System.Linq;
using lorveTo.Analysis.MODEL;

namespace lorveTo.Analysis.CONTROLLER
{
    public static class Analyze_RegionController
    {
        public static RegionAuswahl RetriveInfosOfRegion(String guidOfRegion)
        {
            // FirstOrDefault gives null when no region has this GUID, and the next line then
            // throws a NullReferenceException.
            var region = Analyze_RegionDB.Analyze_Regions.Where(result => result.Analyze_RegionGUI == guidOfRegion).FirstOrDefault();

            // GetRegionAuswahl recounts the rent and buy inserate before it builds the returned
            // snapshot.
            return region.GetRegionAuswahl();
        }

        public static void UpdateRegion(RegionAuswahl auswahl)
        {
            var region = Analyze_RegionDB.Analyze_Regions.Where(result => result.Analyze_RegionGUI == auswahl.RegionGuid).FirstOrDefault();
            region.Analyze_RegionName = auswahl.RegionName;
            region.Analyze_RegionDesc = auswahl.RegionDesc;
        }

        public static void DeleteRegion(RegionAuswahl auswahl)
        {
            var region = Analyze_RegionDB.Analyze_Regions.Where(result => result.Analyze_RegionGUI == auswahl.RegionGuid).FirstOrDefault();
            // With no match the region is null, and List.Remove(null) removes nothing and returns
            // false.
            Analyze_RegionDB.Analyze_Regions.Remove(region);
        }

        public static void DeleteRegions()
        {
            // SetInseratesDB makes RegionInserats the same list object as one region's Inserates,
            // so clearing it also empties that region's list.
            Analyze_RegionDB.RegionInserats.Clear();
            Analyze_RegionDB.Analyze_Regions.Clear();
        }

        public static void RetriveAnalyze_HausElements(RegionAuswahl auswahl)
        {
            var region = Analyze_RegionDB.Analyze_Regions.Where(result => result.Analyze_RegionGUI == auswahl.RegionGuid).FirstOrDefault();
            // This always fetches again, unlike SetInseratesDB, and it leaves IsDownloaded
            // unchanged.
            region.Inserates = Analyze_Retriever.GetInseratesFromRegion(auswahl);
        }

        public static void SetInseratesDB(RegionAuswahl auswahl)
        {
            var region = Analyze_RegionDB.Analyze_Regions.Where(result => result.Analyze_RegionGUI == auswahl.RegionGuid).FirstOrDefault();
            Console.WriteLine(auswahl.RegionName);
            // The first call for a region fetches its inserate, and later calls reuse the stored
            // list without asking Analyze_Retriever again.
            if (region.IsDownloaded)
            {
                // This shares the region's list rather than copying it, so changes through either
                // name show in both.
                Analyze_RegionDB.RegionInserats = region.Inserates;
            }
            else
            {   
                region.Inserates = Analyze_Retriever.GetInseratesFromRegion(auswahl);
                Analyze_RegionDB.RegionInserats = region.Inserates;
                // The flag is set only after the fetch returns, so a fetch that throws leaves it
                // false and the next call tries again.
                region.IsDownloaded = true;
            }
        }

        /// <summary>
        /// Clears after the file is read, so the file fully replaces the regions in memory instead
        /// of being merged into them, and a file that cannot be read leaves them as they are.
        /// </summary>
        public static void ReadRegionsFromFile()
        {
            ReadDataTable();
            Analyze_RegionDB.Analyze_Regions.Clear();
            // Adds one new region per table row, in row order.
            ConvertDataTableToAnalyze_RegionElements();
        }

        public static void WriteRegionsToFile() 
        {
            // The table must exist before conversion, because every row is created from its
            // columns.
            CreateNewDataTable();

            ConvertAnalyze_RegionElementsToDataTable();

            WriteDataTable();
        }

 
        //READFILE
        private static void ReadDataTable()
        {
            try
            {
                DataSet dataSet = new DataSet();
                // If the file holds no table, Tables[0] throws, and the catch below logs the error
                // and rethrows it.
                dataSet.ReadXml(Analyze_RegionDB.Path);             
                Analyze_RegionDB.WorkTable = dataSet.Tables[0];

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // A bare throw keeps the original stack trace, and because the exception goes up,
                // ReadRegionsFromFile stops before it clears the regions.
                throw;
            }
        }

        //WRITEFILE
        private static void WriteDataTable()
        {
            try
            {
                // WriteSchema stores the column types in the file, so ReadXml gives back Boolean,
                // Int32 and Double values rather than strings, which the direct casts in
                // SetFromDataBase need.
                Analyze_RegionDB.WorkTable.WriteXml(Analyze_RegionDB.Path, XmlWriteMode.WriteSchema);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                throw;
            }
        }

        public static void ConvertAnalyze_RegionElementsToDataTable()
        {
            foreach (var region in Analyze_RegionDB.Analyze_Regions)
            {
                // NewRow only creates a row with the table's columns and does not attach it, so
                // the Add on the next line is what puts it into the table.
                var row = region.GetDataRowFromRegion(Analyze_RegionDB.WorkTable);
                Analyze_RegionDB.WorkTable.Rows.Add(row);
            }
            
        }

        //READFILE
        public static void ConvertDataTableToAnalyze_RegionElements()
        {
            foreach (DataRow dataRow in Analyze_RegionDB.WorkTable.AsEnumerable())
            {
                var region = new Analyze_RegionElement();
                region.SetFromDataBase(dataRow);
                Analyze_RegionDB.Analyze_Regions.Add(region);
            }
            
        }

        //WRITEFILE
        private static void CreateNewDataTable()
        {
            DataTable dt = new DataTable();


            dt.Clear();

            // Assigns a name to the DataTable.
            dt.TableName = "REGIONS";


            // These column names must match the keys used in GetDataRowFromRegion and
            // SetFromDataBase, or the row indexers throw.
            dt.Columns.Add("IsDownloaded", typeof(Boolean));
            dt.Columns.Add("Analyze_RegionGUI", typeof(String));
            dt.Columns.Add("Analyze_RegionName", typeof(String));
            dt.Columns.Add("Analyze_RegionDesc", typeof(String));
            dt.Columns.Add("AnzahlMietInserate", typeof(Int32));
            dt.Columns.Add("AnzahlKaufInserate", typeof(Int32));
            dt.Columns.Add("Point1_X", typeof(Double));
            dt.Columns.Add("Point1_Y", typeof(Double));
            dt.Columns.Add("Point2_X", typeof(Double));
            dt.Columns.Add("Point2_Y", typeof(Double));

            Analyze_RegionDB.WorkTable = dt;

        }
    }

}
