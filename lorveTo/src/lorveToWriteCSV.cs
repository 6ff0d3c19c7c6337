/*
 * Writes DataTables or raw string arrays to UTF-8 text files, one line per row. The two-argument
 * WriteCSV writes a header from the column names, strips semicolons and line breaks from each
 * cell, and returns either its success message or the exception message. The path-and-table
 * constructor calls it and throws IOException whenever the result differs from that message. The
 * five-argument overload wraps each cell in caller-given strings and writes no header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;

namespace lorveTo
{
    public class lorveToWriteCSV
    {
        public lorveToWriteCSV(string path, DataTable dt)
        {
            string result = WriteCSV(path, dt);
            if (result != "Das CSV File wurde erfolgreich geschrieben!") throw new IOException(result);
        }

        public lorveToWriteCSV()
        {

        }

        public string WriteCSV(string path, DataTable dt)
        {
            List<string> toWrite = new List<string>();
            string output = "";
            string csv = "";
            List<string> columns = new List<string>();

            foreach (DataColumn column in dt.Columns)
            {
                columns.Add(column.ColumnName);
                // Each name is preceded by ';', so columns a and b give the header ";a;b" with an
                // empty first field.
                csv = csv + ";" + column.ColumnName;
            }

            toWrite.Add(csv);

            foreach (DataRow row in dt.Rows)
            {
                output = "";

                foreach (var item in columns)
                {
                    string content = row[item].ToString();
                    // Removing ';' and line breaks keeps each cell inside one field and each row
                    // on one line.
                    content = content.Replace(";", "");
                    content = content.Replace("\r", "");
                    content = content.Replace("\r\n", "");
                    content = Regex.Replace(content, @"\r\n?|\n", "");
                    content = content.Replace(Environment.NewLine, "");

                    // A row x, y becomes "; x; y", so reading it back with ReadCSVToDataTable
                    // needs one more column than dt has, and each cell returns with a leading
                    // space.
                    output = output + "; " + content;
                }

                toWrite.Add(output);
            }

            try
            {
                File.WriteAllLines(path, toWrite.ToArray(), Encoding.UTF8);
                return "Das CSV File wurde erfolgreich geschrieben!";
            }

            catch (Exception ex)
            {
                // Failures are returned, not thrown.
                return ex.Message;
            }
        }

        public void WriteCSV(string path, DataTable dt, string columnsEnclosed, string columnsEscaped, string columnsSeperated)
        {
            List<string> toWrite = new List<string>();
            string output = "";
            List<string> columns = new List<string>();

            foreach (DataColumn column in dt.Columns)
            {
                columns.Add(column.ColumnName);
            }

            foreach (DataRow row in dt.Rows)
            {
                output = "";

                foreach (var item in columns)
                {
                    string content = row[item].ToString();
                    // With both wrapping strings set to a double quote and "," as separator, cells
                    // a and b give "a","b" once the trailing separator is removed; content is not
                    // altered.
                    output = output + columnsEnclosed + content + columnsEscaped + columnsSeperated;
                }

                // Removes the trailing separator; a table with no columns leaves an empty string
                // and this throws for a non-empty separator.
                output = output.Remove(output.Length - columnsSeperated.Length, columnsSeperated.Length);

                toWrite.Add(output);
            }

            File.WriteAllLines(path, toWrite.ToArray(), Encoding.UTF8);
        }

        public void WriteCSV(string path, string[] list)
        {
            File.WriteAllLines(path, list, Encoding.UTF8);
            Console.WriteLine("FILE GESCHRIEBEN!");
        }
    }
}
