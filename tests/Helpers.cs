using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using imoAPI;
using imoReader.Auxiliary;
using MySqlConnector;

namespace imoCommander.Tests
{
    /// <summary>Logs in as the demo user of the listing service.</summary>
    public static class Service
    {
        public static void Login() => APIController.RunLogin("demo", "demo");
    }

    /// <summary>Reads the expected figures straight from the listing database.</summary>
    public static class Db
    {
        public const string Inserate = " FROM objekt o JOIN haus h ON h.idhaus = o.haus_idhaus JOIN ortschaft t ON t.idortschaft = h.ortschaft_idortschaft WHERE ";

        public static List<long> Values(string sql, params object[] values)
        {
            var result = new List<long>();
            using (var connection = new MySqlConnection(CreateDbList.ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) result.Add(System.Convert.ToInt64(reader.GetValue(0)));
            }
            return result;
        }

        public static long Value(string sql, params object[] values) => Values(sql, values).Single();
    }

    public static class Figures
    {
        /// <summary>A figure as the controllers format it ("N0" in the current culture).</summary>
        public static long N(string text) => long.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);

        /// <summary>The listing points of a chart, without the zero point each point series ends with.</summary>
        public static List<DataPoint> Listings(Chart chart) =>
            chart.Series.Where(s => s.Name != "OBJEKTE102").SelectMany(s => s.Points).Where(p => !(p.XValue == 1 && p.YValues[0] == 0)).ToList();
    }
}
