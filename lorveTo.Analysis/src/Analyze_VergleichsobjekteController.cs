/*
 * Keeps a DataTable of comparison objects in the static members of Analyze_VergleichsobjekteDB and
 * derives display lists from it. Setup and DeleteAll install an empty table with a fixed schema.
 * Add, update and delete change rows. ConvertDataTableToAnalyze_InseratElements rebuilds
 * VergleichsObjekte and a two-level tree of AnzeigeObjektarten, grouped by ObjektArtes. Every
 * method that replaces or edits the table ends with that conversion, except AddRowToWorkTable,
 * which leaves the lists without the new row until the next conversion. The table is loaded from
 * and saved to the XML file at Path.
 */
namespace lorveTo.Analysis
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    #endregion
    public static class Analyze_VergleichsobjekteController
    {
        #region Public Methods
        public static void Setup()
        {
            CreateNewDataTable();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// A new table object replaces the old one rather than emptying it, so code still holding
        /// the previous WorkTable keeps its rows.
        /// </summary>
        private static void CreateNewDataTable()
        {
            DataTable workTable = new DataTable();
            workTable.Clear();
            workTable.TableName = "VERGLEICHSOBJEKTE";
            #region Spalten Erstellen
            workTable.Columns.Add("idgemeinde", typeof(int));
            workTable.Columns.Add("idortschaft", typeof(int));
            workTable.Columns.Add("ortschaftName", typeof(string));
            workTable.Columns.Add("idhaus", typeof(int));
            workTable.Columns.Add("hausAdresseFull", typeof(string));
            workTable.Columns.Add("idobjekt", typeof(int));
            workTable.Columns.Add("objektArtPreis", typeof(string));
            workTable.Columns.Add("objektArt", typeof(string));
            workTable.Columns.Add("objektPreis", typeof(int));
            workTable.Columns.Add("objektFlaechenArt", typeof(string));
            workTable.Columns.Add("objektFlaeche", typeof(int));
            workTable.Columns.Add("objektNutzflaeche", typeof(int));
            workTable.Columns.Add("objektZimmer", typeof(string));
            workTable.Columns.Add("objektErstmalsGefunden", typeof(DateTime));
            workTable.Columns.Add("objektBeschreibung", typeof(string));
            workTable.Columns.Add("objektInseratQuelle", typeof(string));
            workTable.Columns.Add("objektInseratNummer", typeof(int));
            workTable.Columns.Add("objektNeubau", typeof(bool));
            #endregion
            // The table must be assigned before the conversion, because the conversion reads
            // WorkTable. With no rows both lists come out empty.
            Analyze_VergleichsobjekteDB.WorkTable = workTable;
            ConvertDataTableToAnalyze_InseratElements();
        }

        /// <summary>
        /// Drops all rows by installing a fresh table with the original schema, which also undoes
        /// any schema taken from a file.
        /// </summary>
        public static void DeleteAll()
        {
            Setup();
        }

        public static void AddRowToWorkTable(
            int inseratNummer,
            string objektart,
            string objektartpreis,
            string objektFlaechenArt,
            int flaeche,
            int preis,
            string desc)
        {

            Console.WriteLine("ADD ROW TO WORK TABLE");
            Console.WriteLine("objektartpreis " + objektartpreis);
            Console.WriteLine("objektFlaechenArt " + objektFlaechenArt);
            // NewRow uses the current table's schema. Every column set below must exist, which
            // holds for tables from CreateNewDataTable and for files written from them.
            DataRow drNew = Analyze_VergleichsobjekteDB.WorkTable.NewRow();

            // Fixed ids and labels fill the location columns. Only the arguments differ between
            // added rows.
            drNew["idgemeinde"] = 100;
            drNew["idortschaft"] = 100;
            drNew["ortschaftName"] = "VERGLEICHSOBJEKT";
            drNew["idhaus"] = 100;
            drNew["hausAdresseFull"] = "VERGLEICHSOBJEKT";
            drNew["idobjekt"] = 100;
            drNew["objektArt"] = objektart;
            drNew["objektArtPreis"] = objektartpreis;
            drNew["objektPreis"] = preis;
            drNew["objektFlaechenArt"] = objektFlaechenArt;
            drNew["objektFlaeche"] = flaeche;
            drNew["objektNutzflaeche"] = 0;
            drNew["objektZimmer"] = "31/2";
            // The DateTime column converts the string on assignment. A string that does not parse
            // would throw here.
            drNew["objektErstmalsGefunden"] = "2019-12-12 00:00:00";
            drNew["objektBeschreibung"] = desc;
            drNew["objektInseratQuelle"] = "VERGLEICHSOBJEKT";
            // This number is the only key that DeleteEntry and UpdateEntry search by. It is not
            // checked for duplicates, so equal numbers are all removed by DeleteEntry, and only
            // the first is changed by UpdateEntry.
            drNew["objektInseratNummer"] = inseratNummer;
            drNew["objektNeubau"] = true;
            Analyze_VergleichsobjekteDB.WorkTable.Rows.Add(drNew);
        }

        public static void ConvertDataTableToAnalyze_InseratElements()
        {
            // Both lists are replaced rather than cleared, so references taken earlier still show
            // the old content.
            Analyze_VergleichsobjekteDB.VergleichsObjekte = new List<Analyze_InseratElement>();
            Analyze_VergleichsobjekteDB.AnzeigeObjektarten = new List<AnzeigeHausObjektarten>();
            foreach (DataRow item in Analyze_VergleichsobjekteDB.WorkTable.Rows)
            {
                Analyze_InseratElement liObjekt = new Analyze_InseratElement(item, InseratElementLaenge.Short);
                Analyze_VergleichsobjekteDB.VergleichsObjekte.Add(liObjekt);
            }
         
            // GroupBy keeps keys in order of first appearance. Kinds A, B, A give nodes A with
            // Count 2, then B with Count 1.
            var aqGrouped =
                        from result in Analyze_VergleichsobjekteDB.VergleichsObjekte
                        group result by result.ObjektArtes into objektArten
                        select new
                        {
                            Key = objektArten.Key,
                            Count = objektArten.Count()
                        };

            foreach (var item in aqGrouped)
            {
                AnzeigeHausObjektarten anzeigeObjektart = new AnzeigeHausObjektarten();
                anzeigeObjektart.NodeArt = AnzeigeHausNodeArt.objektart;
                anzeigeObjektart.Objektart = item.Key.ToString();
                anzeigeObjektart.Count = item.Count;
                anzeigeObjektart.objektArt = item.Key;

                // Each kind re-scans the whole list. The child nodes keep the order of
                // VergleichsObjekte.
                var aqObjektartenInserate =
                     from result in Analyze_VergleichsobjekteDB.VergleichsObjekte
                     where result.ObjektArtes == item.Key
                     select result;
                List<AnzeigeHausObjektarten> anzeigeInserate = new List<AnzeigeHausObjektarten>();
                foreach (var inserat in aqObjektartenInserate)
                {
                    AnzeigeHausObjektarten anzeigeInserat = new AnzeigeHausObjektarten();
                    anzeigeInserat.NodeArt = AnzeigeHausNodeArt.inserat;
                    anzeigeInserat.InseratNummer = inserat.InseratNummer;
                    anzeigeInserat.objektArt = inserat.ObjektArtes;
                    anzeigeInserat.flaeche = inserat.Flaeche;
                    anzeigeInserat.Preis = inserat.Preis;
                    anzeigeInserate.Add(anzeigeInserat);
                }
                anzeigeObjektart.inserate = anzeigeInserate;
                Analyze_VergleichsobjekteDB.AnzeigeObjektarten.Add(anzeigeObjektart);
            }

            // Console trace of the two enum-like values for each element.
            foreach (var item in Analyze_VergleichsobjekteDB.VergleichsObjekte)
            {
                Console.WriteLine("OBJEKTART PREISES: " + item.ObjektArtPreises.ToString());
                Console.WriteLine("OBJEKTART FLAECHE: " + item.ObjektFlaechenArt.ToString());
            }
        }

        public static void DeleteEntry(int inseratNummer)
        {
            // Selects the rows to keep, not the row to remove. An unknown number keeps every row.
            var aq = from result in Analyze_VergleichsobjekteDB.WorkTable.AsEnumerable()
                     where result.Field<int>("objektInseratNummer") != inseratNummer
                     select result;

            // CopyToDataTable throws on an empty sequence, so when nothing survives the rows are
            // cleared instead. This also keeps the existing schema.
            if (aq.Count() == 0)
            {
                Analyze_VergleichsobjekteDB.WorkTable.Rows.Clear();
            }
            else
            {
                // The new table comes from the surviving rows and takes their column layout; the
                // table name is not carried over, so it is set again for WriteXml.
                Analyze_VergleichsobjekteDB.WorkTable = aq.CopyToDataTable();
                Analyze_VergleichsobjekteDB.WorkTable.TableName = "VERGLEICHSOBJEKTE";
            }
            ConvertDataTableToAnalyze_InseratElements();
        }
        
        public static void UpdateEntry(
            int inseratNummer,
            string objektart,
            string objektartpreis,
            string objektFlaechenArt,
            int flaeche,
            int preis,
            string desc)
        {
            var aq =
                    from result in Analyze_VergleichsobjekteDB.WorkTable.AsEnumerable()
                    where result.Field<int>("objektInseratNummer") == inseratNummer
                    select result;

            // Takes the first row with this number. Other rows with the same number stay
            // unchanged.
            DataRow drUpdate = aq.FirstOrDefault();
            Console.WriteLine(drUpdate.ItemArray.Length);

            drUpdate["objektArt"] = objektart;
            drUpdate["objektArtPreis"] = objektartpreis;
            drUpdate["objektPreis"] = preis;
            drUpdate["objektFlaechenArt"] = objektFlaechenArt;
            drUpdate["objektFlaeche"] = flaeche;
            drUpdate["objektBeschreibung"] = desc;
            drUpdate["objektInseratNummer"] = inseratNummer;
            // The edit is made in place, so the lists are rebuilt to reflect it.
            ConvertDataTableToAnalyze_InseratElements();
        }

        #region WriteRead

        public static void ReadWorkTableFromFile()
        {
            // Reads first and converts second, so the lists always match the freshly loaded table.
            ReadDataTable();
            ConvertDataTableToAnalyze_InseratElements();
        }

        /// <summary>
        /// Only the table is saved. The derived lists are rebuilt on the next read.
        /// </summary>
        public static void WriteWorkTableToFile()
        {
            WriteDataTable();
        }

        private static void ReadDataTable()
        {
            try
            {
                DataSet liDataSet = new DataSet();
                // Tables[0] becomes the work table. Because the file is written with its schema,
                // the int, DateTime and bool column types come back as typed columns.
                liDataSet.ReadXml(Analyze_VergleichsobjekteDB.Path);
                Analyze_VergleichsobjekteDB.WorkTable = liDataSet.Tables[0];
            }
            catch (Exception e)
            {

                // The message is logged and the original exception is rethrown with its stack
                // trace. WorkTable keeps its previous value when reading fails.
                Console.WriteLine(e.Message);
                throw;
            }
        }

        private static void WriteDataTable()
        {
            try
            {
                // WriteXml needs a table name, which is why DeleteEntry sets it again. WriteSchema
                // stores the column types together with the rows.
                Analyze_VergleichsobjekteDB.WorkTable.WriteXml(Analyze_VergleichsobjekteDB.Path, XmlWriteMode.WriteSchema);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                throw;
            }
        }

        #endregion
        #endregion
    }
}
