using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using lorveTo.Analysis;
using MySqlConnector;

namespace imoReader.Auxiliary
{
    /// <summary>
    /// A raw listing database by name, with the number of listings it holds once counted.
    /// </summary>
    public struct RawDbs
    {
        public string dbname { get; set; }
        public int ActualInside { get; set; }
    }

    public static class CreateDbList
    {
        /// <summary>
        /// Connection string "lorveTo" of the program's configuration file, for the direct reads
        /// on the listing databases.
        /// </summary>
        public static string ConnectionString => ConfigurationManager.ConnectionStrings["lorveTo"].ConnectionString;

        /// <summary>
        /// The raw listing databases (lorveTo_Raw...) that exist on the server, ordered by name.
        /// </summary>
        public static List<RawDbs> GetRawDbs()
        {
            var dbs = new List<RawDbs>();
            using (var connection = new MySqlConnection(ConnectionString))
            using (var command = new MySqlCommand("SELECT SCHEMA_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME LIKE @pattern ORDER BY SCHEMA_NAME", connection))
            {
                command.Parameters.AddWithValue("@pattern", "lorveTo\\_Raw%");
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        dbs.Add(new RawDbs { dbname = reader.GetString(0) });
                    }
                }
            }
            return dbs;
        }
    }

    public static class Statistik
    {
        /// <summary>
        /// Median of the values, the mean of the two middle ones for an even count, rounded as
        /// Calculator.Median rounds. An empty sequence throws.
        /// </summary>
        public static int Median(this IEnumerable<int> values)
        {
            return Calculator.Median(values.Select(value => (decimal)value).ToArray());
        }

        /// <summary>
        /// Percentile for a fraction from 0 to 1, interpolated between the two nearest ranks of
        /// the sorted values, so 0.5 gives the median and 0 and 1 the minimum and maximum. An empty
        /// sequence throws.
        /// </summary>
        public static int Percentil(this IEnumerable<int> values, float fraction)
        {
            var sorted = values.OrderBy(value => value).ToList();
            if (sorted.Count == 0) throw new InvalidOperationException("Sequence contains no elements");
            decimal rank = (decimal)fraction * (sorted.Count - 1);
            int lower = (int)Math.Floor(rank);
            int upper = (int)Math.Ceiling(rank);
            return Convert.ToInt32(sorted[lower] + (rank - lower) * (sorted[upper] - sorted[lower]));
        }
    }
}
