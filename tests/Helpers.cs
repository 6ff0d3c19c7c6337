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

namespace imoCommander.Tests
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>Works the program's windows as a user would, from their own message loop.</summary>
    public static class Ui
    {
        private const BindingFlags Intern = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Runs bedienen on the next shown dialog of type T while the caller waits in ShowDialog;
        /// a failure closes the dialog and is thrown again by Rethrow.
        /// </summary>
        public static void WennOffen<T>(Action<T> bedienen) where T : Form
        {
            var timer = new Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Dispose();
                try { bedienen(dialog); }
                catch (Exception ex) { Fehler = ex; dialog.Close(); }
            };
            timer.Start();
        }

        public static Exception Fehler { get; set; }

        public static void Rethrow()
        {
            Exception fehler = Fehler;
            Fehler = null;
            if (fehler != null) throw new Exception("Dialog", fehler);
        }

        public static T Feld<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true).Single();

        public static void Klick(Control control, string name) => Feld<Button>(control, name).PerformClick();

        public static object Wert(object objekt, string feld) => objekt.GetType().GetField(feld, Intern).GetValue(objekt);

        public static void Setzen(object objekt, string feld, object wert) => objekt.GetType().GetField(feld, Intern).SetValue(objekt, wert);

        public static void Aufrufen(object objekt, string methode, params object[] argumente)
        {
            try { objekt.GetType().GetMethod(methode, Intern).Invoke(objekt, argumente); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            Rethrow();
        }
    }
}
