/*
 * Tests the lorveTo file classes: reading CSV from files and bytes into lists and tables, writing
 * tables and lines as CSV, and a DataTable XML round trip. Every test works in its own temporary
 * directory, created by the constructor and deleted with its contents in Dispose.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using lorveTo;
using Xunit;

namespace imoCommander.Tests
{
    public class FileLibraryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lorveTo-" + Guid.NewGuid());

        public FileLibraryTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }

        /// <summary>
        /// The second row holds a semicolon and a CRLF, so the write tests can check how separators
        /// and line breaks inside values are handled.
        /// </summary>
        private static DataTable Table()
        {
            var dt = new DataTable("T");
            dt.Columns.Add("Nr", typeof(int));
            dt.Columns.Add("Ort", typeof(string));
            dt.Rows.Add(1, "Zürich");
            dt.Rows.Add(2, "Bi;el\r\nBienne");
            return dt;
        }

        [Fact]
        public void CsvFileReadsIntoListAndTableKeepingEmptyFields()
        {
            string path = Write("a.csv", "a;;c\nd;e;f\n");
            var reader = new lorveToReadCSV();

            // The list reader returns each line unsplit.
            Assert.Equal(new[] { "a;;c", "d;e;f" }, reader.ReadCSVToList(path));
            // With three columns requested, the columns are named _00 to _02, and an empty field
            // stays as "" in its place.
            DataTable dt = reader.ReadCSVToDataTable(path, 3);
            Assert.Equal(new[] { "_00", "_01", "_02" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName, dt.Columns[2].ColumnName });
            Assert.Equal(new object[] { "a", "", "c" }, dt.Rows[0].ItemArray);
            Assert.Equal(new object[] { "d", "e", "f" }, dt.Rows[1].ItemArray);
        }

        [Fact]
        public void CsvBytesKeepEmptyFieldsInPlace()
        {
            // The byte overload decodes UTF-8, so umlauts survive, and it splits lines on CRLF.
            DataTable dt = new lorveToReadCSV().ReadCSVToDataTable(Encoding.UTF8.GetBytes("a;;c\r\nÄ;ö;ü"), 3);

            Assert.Equal(new object[] { "a", "", "c" }, dt.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Ä", "ö", "ü" }, dt.Rows[1].ItemArray);
        }

        [Fact]
        public void MissingCsvFileGivesNull()
        {
            var reader = new lorveToReadCSV();
            string path = Path.Combine(dir, "fehlt.csv");

            // A missing file gives null from both readers rather than an exception.
            Assert.Null(reader.ReadCSVToList(path));
            Assert.Null(reader.ReadCSVToDataTable(path, 2));
        }

        [Fact]
        public void CsvWithHeaderStripsSeparatorsAndLineBreaks()
        {
            string path = Path.Combine(dir, "h.csv");

            string answer = new lorveToWriteCSV().WriteCSV(path, Table());

            Assert.Equal("Das CSV File wurde erfolgreich geschrieben!", answer);
            // The header starts with a separator, and each value is written after "; ". Separators
            // and line breaks inside values are removed, so "Bi;el\r\nBienne" becomes
            // "BielBienne".
            Assert.Equal(new[] { ";Nr;Ort", "; 1; Zürich", "; 2; BielBienne" }, File.ReadAllLines(path, Encoding.UTF8));
        }

        [Fact]
        public void CsvWriteErrorIsReturnedAsTextOrThrownByTheConstructor()
        {
            // A directory that does not exist makes WriteCSV return an error text. The constructor
            // overload throws an IOException carrying that same text.
            string answer = new lorveToWriteCSV().WriteCSV(Path.Combine(dir, "kein", "ordner.csv"), Table());

            Assert.NotEqual("Das CSV File wurde erfolgreich geschrieben!", answer);
            Assert.False(string.IsNullOrEmpty(answer));
            Assert.Equal(answer, Assert.Throws<IOException>(() => new lorveToWriteCSV(Path.Combine(dir, "kein", "ordner.csv"), Table())).Message);
        }

        [Fact]
        public void CsvWithEnclosingAndLinesAsGiven()
        {
            string enclosed = Path.Combine(dir, "e.csv");
            string lines = Path.Combine(dir, "l.csv");
            var writer = new lorveToWriteCSV();

            writer.WriteCSV(enclosed, Table(), "\"", "\"", ",");
            writer.WriteCSV(lines, new[] { "x;y", "z" });
            new lorveToWriteCSV(Path.Combine(dir, "c.csv"), Table());

            // With enclosing quotes and a comma separator, the first line is the first data row,
            // without the header.
            Assert.Equal("\"1\",\"Zürich\"", File.ReadAllLines(enclosed, Encoding.UTF8)[0]);
            Assert.Equal(new[] { "x;y", "z" }, File.ReadAllLines(lines));
            // Writing through the constructor gives three lines, a header plus the two rows.
            Assert.Equal(3, File.ReadAllLines(Path.Combine(dir, "c.csv")).Length);
        }

        [Fact]
        public void TableXmlIsWrittenAndReadBackAsText()
        {
            string path = Path.Combine(dir, "t.xml");
            var xml = new lorveToXml();

            xml.WriteDtXml(path, Table());
            DataTable back = xml.ReadDtXml(path);

            Assert.Equal(2, back.Rows.Count);
            // Reading back yields string columns, so the number 2 comes back as the text "2".
            Assert.Equal(typeof(string), back.Columns["Nr"].DataType);
            Assert.Equal("2", back.Rows[1]["Nr"]);
            Assert.Equal("Zürich", back.Rows[0]["Ort"]);
        }
    }
}
