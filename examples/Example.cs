/*
 * Runs the library calls in sequence and prints each result to the console. A CSV is read into a
 * table, written out as CSV and XML in a temporary folder, and read back from the XML. Comparison
 * objects are built in a work table, changed, saved and reloaded. Database counts are shown per
 * panel, and per-selection tables are fetched after a login. Calls within a section must keep
 * their order, because each one works on state that the earlier calls left in static controller
 * and DB classes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using imoAPI;
using lorveTo;
using lorveTo.Analysis;

namespace imoCommander.Example
{
    /// <summary>
    /// Calls the library parts that the program itself does not reach: the CSV and XML files of
    /// tables, the comparison objects, the database counts and the per-selection tables.
    /// </summary>
    public static class Example
    {
        public static void Main()
        {
            // Writes and re-reads go to this folder. CreateDirectory does nothing if the folder
            // already exists, so repeated runs reuse it.
            string ordner = Path.Combine(Path.GetTempPath(), "imoCommander-Beispiel");
            Directory.CreateDirectory(ordner);

            Console.WriteLine("== CSV und XML");
            // The source CSV is opened by a relative path, so it must be in the working directory.
            DataTable tabelle = new lorveToReadCSV().ReadCSVToDataTable("inserate.csv", 4);
            foreach (DataRow zeile in tabelle.Rows) Console.WriteLine(string.Join(" | ", zeile.ItemArray));
            Console.WriteLine(new lorveToWriteCSV().WriteCSV(Path.Combine(ordner, "inserate.csv"), tabelle));
            new lorveToXml().WriteDtXml(Path.Combine(ordner, "inserate.xml"), tabelle);
            // The first row is read below, so the CSV must have held at least one row.
            DataTable zurueck = new lorveToXml().ReadDtXml(Path.Combine(ordner, "inserate.xml"));
            Console.WriteLine("aus XML gelesen: " + zurueck.Rows.Count + " Zeilen, erste: " + string.Join(" | ", zurueck.Rows[0].ItemArray));

            Console.WriteLine("== Vergleichsobjekte");
            // The path is set before any call that writes or reads the work table.
            Analyze_VergleichsobjekteDB.Path = Path.Combine(ordner, "vergleichsobjekte.xml");
            Analyze_VergleichsobjekteController.Setup();
            Analyze_VergleichsobjekteController.AddRowToWorkTable(1, "Haus", "Kaufpreis", "Wohnfläche", 160, 1450000, "Einfamilienhaus");
            Analyze_VergleichsobjekteController.AddRowToWorkTable(2, "Wohnung", "Mietpreis pro Monat", "Wohnfläche", 85, 2300, "Wohnung");
            // Entries 1 and 2 are added first, so they exist when they are changed and deleted by
            // number below.
            Analyze_VergleichsobjekteController.ConvertDataTableToAnalyze_InseratElements();
            Analyze_VergleichsobjekteController.UpdateEntry(2, "Wohnung", "Mietpreis pro Monat", "Wohnfläche", 90, 2450, "Wohnung, renoviert");
            Analyze_VergleichsobjekteController.DeleteEntry(1);
            Analyze_VergleichsobjekteController.WriteWorkTableToFile();
            // The loop below prints VergleichsObjekte after the save and reload through the XML
            // file.
            Analyze_VergleichsobjekteController.ReadWorkTableFromFile();
            foreach (Analyze_InseratElement objekt in Analyze_VergleichsobjekteDB.VergleichsObjekte)
                Console.WriteLine(objekt.InseratNummer + ": " + objekt.ShortDesc + ", " + objekt.PreisProMonat + " chf pro Monat");

            Console.WriteLine("== Datenbanken");
            Analyze_RunnersController.CountRaw();
            Analyze_RunnersController.CountCom();
            // The com panel is appended to the other panels, and each panel's count label is
            // looked up by the same key.
            foreach (var panel in Analyze_RunnersDB.Groupboxes.Concat(new[] { Analyze_RunnersDB.GroupboxCom }))
                Console.WriteLine(panel.Text + ": " + panel.Controls["labelAnzahlRawInserate"].Text + " Inserate");

            Console.WriteLine("== Tabellen pro Auswahl");
            // The login comes before the selection tables are set up and fetched.
            APIController.RunLogin("demo", "demo");
            Analyze_DBsController.Setup();
            Analyze_DBsController.AddDBGemeinde(new GemeindeAuswahl { IdGemeindeAusgewaehlt = 4 });
            Analyze_DBsController.AddDBOrtschaft(new OrtschaftAuswahl { IdOrtschaft = 7 });
            foreach (var element in Analyze_DbsDB.DbsGemeindeElements.Concat(Analyze_DbsDB.DbsOrtschaftElements))
            {
                // Each Gemeinde and Ortschaft element is fetched by its own GUID.
                DataTable dt = Analyze_DBsController.RetriveDataTable(element.GUID);
                Console.WriteLine(element.GUID + ": " + dt.Rows.Count + " Inserate, z. B. " + dt.Rows[0]["hausAdresseFull"]);
            }
        }
    }
}
