/*
 * Tests the listing service client: which login state and token each kind of login failure leaves
 * behind, and how APITransformedData turns answers into typed DataTables. It also covers the sort
 * order of yearly figures and how searches narrow by every argument given. Parallel runs are
 * turned off for the whole test assembly, because the tests change static state such as the
 * service address, the token, the thread culture and the selections.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using imoAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace imoCommander.Tests
{
    /// <summary>
    /// There is no login in a constructor here; each test sets up the login state it checks.
    /// </summary>
    public class LoginTests
    {
        [Fact]
        public void DemoLoginGetsTokenButNoLicence()
        {
            Service.Login();

            // A correct demo login must report ReachableToken, hold a non-empty token and name the
            // user demo.
            Assert.Equal(APIController.ApiLoginStatusRaport.ReachableToken, APIController.LoginStatusRaport);
            Assert.False(string.IsNullOrEmpty(AccessToken.Access_Token));
            Assert.Equal("demo", AccessToken.Token.userName);
        }

        [Fact]
        public void WrongPasswordLeavesServiceReachable()
        {
            APIController.RunLogin("demo", "falsch");

            // A wrong password still reaches the service but leaves the token null. The
            // unreachable case below leaves it empty instead, so the two failures can be told
            // apart.
            Assert.Equal(APIController.ApiLoginStatusRaport.Reachable, APIController.LoginStatusRaport);
            Assert.Null(AccessToken.Access_Token);
        }

        [Fact]
        public void UnreachableServiceIsNoInternet()
        {
            Uri address = APIController.ServiceAddress;
            APIController.ServiceAddress = new Uri("http://127.0.0.1:9/");
            try
            {
                APIController.RunLogin("demo", "demo");
            }
            finally
            {
                APIController.ServiceAddress = address;
            }

            Assert.Equal(APIController.ApiLoginStatusRaport.NoInternet, APIController.LoginStatusRaport);
            // With no connection, the token ends up as an empty string, not null.
            Assert.Equal("", AccessToken.Access_Token);
        }

        [Fact]
        public void DataWithoutTokenOrTableIsEmpty()
        {
            APIController.RunLogin("demo", "falsch");

            // Without a token, the data call must give an empty table with no columns rather than
            // throw.
            DataTable dt = new APITransformedData().GetAnalyze_GemeindeByDBaseId("G0261");

            Assert.Empty(dt.Columns.Cast<DataColumn>());
            Assert.Empty(dt.Rows.Cast<DataRow>());

            // An answer whose XML holds no table at all.
            var listener = new HttpListener();
            // A local HttpListener stands in for the service and answers one request with a
            // dataset that holds no tables; the search must then give a table without columns.
            listener.Prefixes.Add("http://127.0.0.1:5081/");
            listener.Start();
            // GetContext serves exactly one request; closing the listener in finally ends it.
            Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes("<NewDataSet />");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            Uri address = APIController.ServiceAddress;
            APIController.ServiceAddress = new Uri("http://127.0.0.1:5081/");
            try
            {
                dt = new APITransformedData().SearchGemeindeAuswahl("Zug");
            }
            finally
            {
                APIController.ServiceAddress = address;
                listener.Close();
            }

            Assert.Empty(dt.Columns.Cast<DataColumn>());
        }
    }

    public class ApiDataTests
    {
        private readonly APITransformedData api = new APITransformedData();

        public ApiDataTests() => Service.Login();

        [Fact]
        public void ListingsComeShortOrLongWithTypedColumns()
        {
            // Municipality listings come in short form without objektGeschoss, while house
            // listings include objektBaujahr. Columns arrive typed, not as text.
            DataTable gemeinde = api.GetAnalyze_InseratElementByGemeinde(1);
            DataTable haus = api.GetAnalyze_InseratElementByHaus(1);

            Assert.Equal(80, gemeinde.Rows.Count);
            Assert.True(gemeinde.Rows.Cast<DataRow>().All(r => (int)r["idgemeinde"] == 1));
            Assert.False(gemeinde.Columns.Contains("objektGeschoss"));
            Assert.Equal(typeof(DateTime), gemeinde.Columns["objektErstmalsGefunden"].DataType);
            Assert.Equal(typeof(bool), gemeinde.Columns["objektNeubau"].DataType);
            Assert.Equal(8, haus.Rows.Count);
            Assert.Equal(typeof(int), haus.Columns["objektBaujahr"].DataType);
            Assert.Equal("Bahnhofstrasse 3, 8001 Zürich", haus.Rows[0]["hausAdresseFull"]);
        }

        [Fact]
        public void ListingsByLocalityRegionAndNumber()
        {
            Assert.Equal(40, api.GetAnalyze_InseratElementByOrtschaft(1).Rows.Count);
            Assert.Equal(40, api.GetAnalyze_InseratElementByOrtschaft("O8004").Rows.Count);
            // The long-form calls must give the same row counts as the short form for their
            // locality or municipality.
            Assert.Equal(40, api.GetAnalyze_InseratElementLongByOrtschaft(3).Rows.Count);
            Assert.Equal(80, api.GetAnalyze_InseratElementLongByGemeinde(4).Rows.Count);
            // Houses 1 and 2 lie at 8.4775/47.37 and 8.4875/47.37.
            Assert.Equal(16, api.GetAnalyze_InseratElementByRegion(8.47, 47.365, 8.49, 47.375).Rows.Count);
            // In de-DE the decimal separator is a comma. Expecting the same 16 rows under it means
            // the coordinates must reach the service independent of the thread culture. The
            // culture is restored in finally.
            CultureInfo kultur = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(16, api.GetAnalyze_InseratElementByRegion(8.47, 47.365, 8.49, 47.375).Rows.Count);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultur;
            }
            // Fetching listing 100013 by number must give exactly one row, belonging to house 1.
            DataRow inserat = api.GetAnalyze_InseratElementByInseratNr(100013).Rows.Cast<DataRow>().Single();
            Assert.Equal(1, inserat["idhaus"]);
        }

        [Fact]
        public void MunicipalityFiguresComeNewestYearFirst()
        {
            DataTable leer = api.GetAnalyze_GemInsLeerElementByGemeinde(2);
            DataTable steuer = api.GetAnalyze_GemInsSteuerElementByGemeinde(2);
            DataTable ana = api.GetAnalyze_GemInsAnaElementByGemeinde(2);

            // Municipality 2 has 8 vacancy rows, 5 tax rows and 7 analytics rows, and the first
            // vacancy row is 2022, the newest year.
            Assert.Equal(new[] { 8, 5, 7 }, new[] { leer.Rows.Count, steuer.Rows.Count, ana.Rows.Count });
            Assert.Equal(2022, leer.Rows[0]["leerflJahr"]);
            Assert.Equal(typeof(float), leer.Columns["leerflLeerwohnungsziffer"].DataType);
            Assert.Equal(typeof(float), steuer.Columns["steuerfEinkommen_Kanton"].DataType);
            Assert.Equal("Winterthur", ana.Rows[0]["analyticsGemeinde"]);
        }

        [Fact]
        public void HousesAddressesAndPlacesByTheirIds()
        {
            Assert.Equal(6, api.GetAnalyze_HausElements(2).Rows.Count);
            DataRow haus = api.GetAnalyze_HausElement(7).Rows[0];
            Assert.Equal(8, haus["hausNrInserate"]);
            Assert.Equal(typeof(double), haus.Table.Columns["hausGrWGS84LatitudeYNorth"].DataType);
            Assert.Equal(6, api.GetAnalyze_AdressElement(5).Rows.Count);
            Assert.Equal(3012, api.GetAnalyze_OrtschaftByDBaseId("O3012").Rows[0]["ortschaftPLZ"]);
            Assert.Equal("Thun", api.GetAnalyze_GemeindeByDBaseId("G0942").Rows[0]["gemeindeName"]);
            // An unknown dBase id gives a table without rows rather than null.
            Assert.Empty(api.GetAnalyze_GemeindeByDBaseId("G9999").Rows.Cast<DataRow>());
        }

        [Fact]
        public void SearchesNarrowByEveryCriterionGiven()
        {
            // The name alone finds two localities; adding the postcode narrows them to one.
            Assert.Equal(2, api.SearchOrtschaftAuswahl("Zürich").Rows.Count);
            Assert.Equal("O8004", api.SearchOrtschaftAuswahl("Zürich", 8004).Rows.Cast<DataRow>().Single()["ortschaftDBaseId"]);
            Assert.Equal("Thun", api.SearchOrtschaftAuswahl(3600).Rows.Cast<DataRow>().Single()["ortschaftName"]);
            Assert.Equal(2, api.SearchGemeindeAuswahl("B").Rows.Count);
            Assert.Equal("G0351", api.SearchGemeindeAuswahl("B", "BE").Rows.Cast<DataRow>().Single(r => (string)r["gemeindeName"] == "Bern")["gemeindeDBaseId"]);
            // The canton argument is applied as a filter, so a name paired with the wrong canton
            // finds nothing.
            Assert.Empty(api.SearchGemeindeAuswahl("Bern", "ZH").Rows.Cast<DataRow>());
            Assert.Equal(12, api.SearchHausAuswahl("Bahnhofstrasse").Rows.Count + api.SearchHausAuswahl("Badenerstrasse").Rows.Count);
            // Street part, place and postcode together narrow the houses to 6.
            Assert.Equal(6, api.SearchHausAuswahl("strasse", "Zürich", 8004).Rows.Count);
            Assert.Equal(25, api.SearchHausAuswahl("Kramgasse 3", "Bern").Rows.Cast<DataRow>().Single()["idhaus"]);
        }
    }
}
