/*
 * Turns semicolon-separated text into either a list of raw lines or a DataTable of string columns.
 * Each DataTable overload first gathers all lines and builds an empty table through GetEmptyTable
 * with the requested column count. It then splits each line on ';' and copies field i into column
 * i of a new row. The path overloads read the whole file as UTF-8 and return null when the file
 * does not exist, while the byte-array overload reads the buffer line by line through a
 * StreamReader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;

namespace lorveTo
{
    public class lorveToReadCSV
    {
        public lorveToReadCSV()
        {

        }

        /// <summary>
        /// Returns each line of the file as one list entry with no splitting, so callers must
        /// handle null for a missing path.
        /// </summary>
        public List<string> ReadCSVToList(string path)
        {
            if (File.Exists(path))
            {
                return File.ReadAllLines(path, Encoding.UTF8).ToList();
            }

            else
            {
                return null;
            }
        }

        /// <summary>
        /// Empty fields are kept, so a line such as "a;;c" fills columns 0, 1 and 2.
        /// </summary>
        public DataTable ReadCSVToDataTable(string path, int dtColumns)
        {
            Console.WriteLine("==============");
            Console.WriteLine("CSV FILE READER TO DATATABLE");
            Console.WriteLine("==============");
            if (File.Exists(path))
            {
                Console.WriteLine("...STARTING TO READ ZE FILE");
                var file = File.ReadAllLines(path, Encoding.UTF8);
                // The table is built before any line is processed, so its column count is fixed by
                // dtColumns and not by the data.
                var dt = GetEmptyTable(dtColumns);

                Console.WriteLine("...FILE READ. STARTING CONVERSION");

                foreach (var item in file)
                {
                    // Splitting with StringSplitOptions.None keeps empty fields, so field
                    // positions match column positions.
                    var split = item.Split(new string[] { ";" }, StringSplitOptions.None);
                    var dtRow = dt.NewRow();

                    // Each line must yield at most dtColumns fields, or the column indexer throws;
                    // a shorter line leaves the remaining columns as DBNull, e.g. "a;b" in a
                    // 3-column table fills only _00 and _01.
                    for (int i = 0; i < split.Length; i++)
                    {
                        dtRow[i] = split[i];
                    }

                    dt.Rows.Add(dtRow);
                }

                Console.WriteLine("...CONVERSION FINISHED. RETRIVING DT...");
                Console.WriteLine("==============");
                Console.WriteLine("CSV FILE READER EXCECUTED");
                Console.WriteLine("==============");
                return dt;
            }

            else
            {
                Console.WriteLine("COULD NOT READ FILE!!");
                return null;
            }
        }

        /// <summary>
        /// Same conversion from an in-memory buffer.
        /// </summary>
        public DataTable ReadCSVToDataTable(byte[] bt, int dtColumns)
        {
            Console.WriteLine("==============");
            Console.WriteLine("CSV FILE READER FROM STREAM TO DATATABLE");
            Console.WriteLine("==============");

            Console.WriteLine("...STARTING TO READ ZE FILE");

            List<string> file = new List<string>();
            DataTable dt;

            // This overload has no existence check; an empty buffer yields a table with columns
            // but no rows.
            using (MemoryStream stream = new MemoryStream(bt))
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    while (!reader.EndOfStream)
                    {
                        file.Add(reader.ReadLine());
                    }
                }
            }
                dt = GetEmptyTable(dtColumns);

                Console.WriteLine("...FILE READ. STARTING DATATABLE CONVERSION");

                foreach (var item in file)
                {
                    // StringSplitOptions.None keeps positions stable, as in the path overload.
                    var split = item.Split(new string[] { ";" }, StringSplitOptions.None);
                    var dtRow = dt.NewRow();

                    for (int i = 0; i < split.Length; i++)
                    {
                        dtRow[i] = split[i];
                    }

                    dt.Rows.Add(dtRow);
                }

                Console.WriteLine("...CONVERSION FINISHED. RETRIVING DT...");
                Console.WriteLine("==============");
                Console.WriteLine("CSV FILE READER EXCECUTED");
                Console.WriteLine("==============");
                return dt;
        }

        /// <summary>
        /// Column names are "_0" followed by the index, so 12 columns give _00 through _09, then
        /// _010 and _011.
        /// </summary>
        private DataTable GetEmptyTable(int dtColumns)
        {
            var dt = new DataTable();
            dt.Clear();
            dt.TableName = "CSV DATATABLE";

            for (var i = 0; i < dtColumns; i++)
            {
                dt.Columns.Add(string.Format("_0{0}", i), typeof(string));
            }

            return dt;
        }
    }
}
