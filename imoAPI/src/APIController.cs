/*
 * Fetches data tables from an HTTP service that requires a bearer token, and records the outcome
 * of logging in to it. APIController.RunLogin has to run first, because every later request sends
 * the static AccessToken it stores. It probes the service address, posts the credentials to
 * /token, stores the token, then queries api/GetFreigeschaltet and folds the three results into
 * LoginStatusRaport. Each public getter on APITransformedData builds a request path, blocks on
 * GetRequestedTable and returns the first table parsed from the XML reply. Both classes resolve
 * their paths against the shared static ServiceAddress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml;

namespace imoAPI
{ 
    /// <summary>
    /// Receives the JSON body returned by /token; the default JsonSerializer options match keys
    /// case-sensitively, so property names must equal the JSON keys exactly.
    /// </summary>
    public class Token
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        /// <summary>
        /// A JSON string here instead of a number makes deserialization throw, and GetTokenAsync
        /// then returns a token with an empty access_token.
        /// </summary>
        public int expires_in { get; set; }
        public string userName { get; set; }
        public string issued { get; set; }
        public string expires { get; set; }

        /// <summary>
        /// Binds the key ".issued"; the plain issued property above binds only a key spelled
        /// "issued".
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName(".issued")] 
        public string issued2 { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName(".expires")]
        public string expires2 { get; set; }
    }

    /// <summary>
    /// Process-wide token state: RunLogin writes it and every request reads it, so a new login
    /// replaces the token for all later calls.
    /// </summary>
    public static class AccessToken
    {
        /// <summary>
        /// Holds the bare access_token string that RunLogin copied out of Token; null or empty
        /// means no token was obtained.
        /// </summary>
        public static string Access_Token { get; set; }
        public static  Token Token { get; set; }
    }

    public class APITransformedData   
    {
        public APITransformedData() {}

        /// <summary>
        /// Sends a GET for requestUri and returns the first table of the XML reply. A non-200
        /// status yields an empty placeholder table with no columns. Network errors are not caught;
        /// through the callers' Wait they surface as AggregateException.
        /// </summary>
        private async Task<DataTable> GetRequestedTable(string requestUri)
        {
            // The placeholder makes Tables[0] exist on every return path, including the non-200
            // branch.
            DataSet DataSet = new DataSet();
            DataTable Placeholder = new DataTable();
            DataSet.Tables.Add(Placeholder);
            var productValue = new ProductInfoHeaderValue("imoCom", "1.0");
            // ************************************* GET Inserat
            HttpClient Client = new HttpClient();
            Client.Timeout = TimeSpan.FromMinutes(1000);
            // A requestUri beginning with "/" resolves against the host root and replaces any path
            // part of ServiceAddress.
            Client.BaseAddress = APIController.ServiceAddress;
            Client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));
            Client.DefaultRequestHeaders.UserAgent.Add(productValue);
            // Uses whatever token RunLogin stored when this call is made; nothing here renews an
            // expired token.
            Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken.Access_Token);

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri);

            // The getters block on this task, so no continuation may wait for the caller's (window)
            // thread: every await here and below runs on with ConfigureAwait(false).
            HttpResponseMessage responseGetAll =  await Client.SendAsync(request).ConfigureAwait(false);

            // Only exactly 200 counts as success; any other status, 204 included, returns the
            // empty placeholder.
            if (responseGetAll.StatusCode == HttpStatusCode.OK)
            {
                string responseGetAllValues =  await responseGetAll.Content.ReadAsStringAsync().ConfigureAwait(false);

                var xdoc = new XmlDocument { XmlResolver = null };
                // A reply that is not well-formed XML throws XmlException here, before the DataSet
                // is changed.
                xdoc.LoadXml(responseGetAllValues);

                StringReader stringReader = new StringReader(responseGetAllValues);
                // With DTD processing prohibited, a reply containing a DOCTYPE declaration throws
                // XmlException instead of being read.
                XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });

                // The placeholder is removed so that Tables[0] is the first table the response XML
                // defines; a response that defines none gets the placeholder back.
                DataSet.Tables.Clear();
                // With no inline schema, ReadXml infers tables from the element structure; for
                // example <NewDataSet><Table><A>1</A></Table><Table><A>2</A></Table></NewDataSet>
                // yields a table "Table" with column A and two rows.
                DataSet.ReadXml(xmlReader);
                if (DataSet.Tables.Count == 0) DataSet.Tables.Add(Placeholder);
                // Any further tables the reply defines are dropped; callers see only the first.
                return DataSet.Tables[0];
            }
            else
            {
                return DataSet.Tables[0];
            }
        }

        /// <summary>
        /// Every public getter follows one pattern: build the path, block with Wait, return Result.
        /// Calling one therefore blocks the calling thread until the reply is parsed.
        /// </summary>
        public DataTable GetAnalyze_InseratElementByOrtschaft(int idOrtschaft)
        {
            string requestUri = $"/api/GetAnalyze_InseratElementByOrtschaft?idOrtschaft={idOrtschaft}";     
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// The id is inserted as given, unlike the escaped search parameters, so it must contain
        /// only characters that are valid in a query value.
        /// </summary>
        public DataTable GetAnalyze_InseratElementByOrtschaft(string ortschaftDBaseId)
        {
            string requestUri = $"/api/GetAnalyze_InseratElementByOrtschaft?ortschaftDBaseId={ortschaftDBaseId}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Passes the id as a path segment rather than as a query parameter; the server route
        /// decides which form each endpoint accepts.
        /// </summary>
        public DataTable GetAnalyze_InseratElementLongByOrtschaft(int idOrtschaft)
        {
            string requestUri = $"/api/GetAnalyze_InseratElementLongByOrtschaft/{idOrtschaft}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_InseratElementByHaus(int idHaus)
        {
            string requestUri = $"/api/GetAnalyze_InseratElementByHaus/{idHaus}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_InseratElementByInseratNr(int idInserat)
        {
            string requestUri = $"/api/GetAnalyze_InseratElementByInseratNr/{idInserat}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_InseratElementByGemeinde(int idGemeinde)
        {
            string requestUri = $"/api/GetAnalyze_InseratElementByGemeinde?idGemeinde={idGemeinde}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_InseratElementByRegion(double point1_X, double point1_Y, double point2_X, double point2_Y) 
        {
            // Formatting with the invariant culture always writes '.' as the decimal separator;
            // 8.54 stays "point1_X=8.54" even under a culture such as German, which would produce
            // "8,54".
            string requestUri = FormattableString.Invariant($"/api/GetAnalyze_InseratElementByRegion?point1_X={point1_X}&point1_Y={point1_Y}&point2_X={point2_X}&point2_Y={point2_Y}");
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_InseratElementLongByGemeinde(int idGemeinde)
        {
            string requestUri = $"/api/GetAnalyze_InseratElementLongByGemeinde/{idGemeinde}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_GemInsLeerElementByGemeinde(int idGemeinde)
        {
            string requestUri = $"/api/GetAnalyze_GemInsLeerElementByGemeinde/{idGemeinde}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_GemInsSteuerElementByGemeinde(int idGemeinde)
        {
            string requestUri = $"/api/GetAnalyze_GemInsSteuerElementByGemeinde/{idGemeinde}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_GemInsAnaElementByGemeinde(int idGemeinde)
        {
            string requestUri = $"/api/GetAnalyze_GemInsAnaElementByGemeinde/{idGemeinde}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_HausElements(int idOrtschaft)
        {
            string requestUri = $"/api/GetAnalyze_HausElements/{idOrtschaft}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_HausElement(int idHaus)
        {
            string requestUri = $"/api/GetAnalyze_HausElement?idHaus={idHaus}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable GetAnalyze_AdressElement(int idOrtschaft)
        {
            string requestUri = $"/api/GetAnalyze_AdressElement/{idOrtschaft}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }
                
        /// <summary>
        /// EscapeDataString turns "Bern West" into "Bern%20West"; a null ortschaft throws
        /// ArgumentNullException before any request is sent.
        /// </summary>
        public DataTable SearchOrtschaftAuswahl(string ortschaft, int plz)
        {
            string requestUri = $"/api/SearchOrtschaftAuswahl?ortschaft={Uri.EscapeDataString(ortschaft)}&plz={plz}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable SearchOrtschaftAuswahl(string ortschaft)
        {
            string requestUri = $"/api/SearchOrtschaftAuswahl?ortschaft={Uri.EscapeDataString(ortschaft)}";
            Console.WriteLine(requestUri);
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Searches by postal number alone; no text is escaped because the query holds only the
        /// integer.
        /// </summary>
        public DataTable SearchOrtschaftAuswahl(int plz)
        {
            string requestUri = $"/api/SearchOrtschaftAuswahl?plz={plz}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable SearchGemeindeAuswahl(string gemeinde, string kanton)
        {
            // Escaping both values keeps an '&' or '=' in a name from splitting the query; "A&B"
            // is sent as "A%26B".
            string requestUri = $"/api/SearchGemeindeAuswahl?gemeinde={Uri.EscapeDataString(gemeinde)}&kanton={Uri.EscapeDataString(kanton)}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable SearchGemeindeAuswahl(string gemeinde)
        {
            string requestUri = $"/api/SearchGemeindeAuswahl?gemeinde={Uri.EscapeDataString(gemeinde)}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// The three SearchHausAuswahl overloads differ only in which query parameters they append;
        /// omitted parameters are left out of the query entirely.
        /// </summary>
        public DataTable SearchHausAuswahl(string adresse, string ortschaft, int plz)
        {
            string requestUri = $"/api/SearchHausAuswahl?adresse={Uri.EscapeDataString(adresse)}&ortschaft={Uri.EscapeDataString(ortschaft)}&plz={plz}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable SearchHausAuswahl(string adresse, string ortschaft)
        {
            string requestUri = $"/api/SearchHausAuswahl?adresse={Uri.EscapeDataString(adresse)}&ortschaft={Uri.EscapeDataString(ortschaft)}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        public DataTable SearchHausAuswahl(string adresse)
        {
            string requestUri = $"/api/SearchHausAuswahl?adresse={Uri.EscapeDataString(adresse)}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }  

        /// <summary>
        /// Like the string overload of GetAnalyze_InseratElementByOrtschaft, this inserts the id
        /// unescaped.
        /// </summary>
        public DataTable GetAnalyze_OrtschaftByDBaseId(string ortschaftDBaseId)
        {
            string requestUri = $"/api/GetAnalyze_OrtschaftByDBaseId?ortschaftDBaseId={ortschaftDBaseId}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// The id is inserted unescaped, so it must already be valid in a query value.
        /// </summary>
        public DataTable GetAnalyze_GemeindeByDBaseId(string gemeindeDBaseId)
        {
            string requestUri = $"/api/GetAnalyze_GemeindeByDBaseId?gemeindeDBaseId={gemeindeDBaseId}";
            var task = GetRequestedTable(requestUri);
            task.Wait();
            return task.Result;          
        }

        public static int Count()
        {
            return 0;
        }
    }



    /// <summary>
    /// Holds the login state for the process. ServiceAddress is set by a static initializer, so a
    /// missing "ServiceAddress" setting makes the Uri constructor throw on first use of this class,
    /// surfacing as a TypeInitializationException.
    /// </summary>
    public static class APIController
    {
        /// <summary>
        /// The four outcomes of RunLogin, ordered from full access down to no contact with the
        /// service.
        /// </summary>
        public enum ApiLoginStatusRaport {ReachableTokenUserFreig, ReachableToken, Reachable, NoInternet}

        /// <summary>
        /// Only RunLogin sets this. Before RunLogin runs it holds the enum's zero value,
        /// ReachableTokenUserFreig.
        /// </summary>
        public static ApiLoginStatusRaport LoginStatusRaport { get; private set; }

        /// <summary>
        /// Address of the listing service, read from the setting "ServiceAddress" of the program's
        /// configuration file.
        /// </summary>
        public static Uri ServiceAddress { get; set; } = new Uri(System.Configuration.ConfigurationManager.AppSettings["ServiceAddress"]);

        /// <summary>
        /// These three flags are written and combined only within RunLogin.
        /// </summary>
        private static bool ImoComIsReachable { get; set; }
        private static bool TokenIsAquired { get; set; }
        private static bool UserHasFreig { get; set; }


        #region RUN AT STARTUP
        /// <summary>
        /// Runs three blocking checks in a fixed order: reachability, token, then the
        /// GetFreigeschaltet check. The order matters because CheckForFreigAsync sends the token
        /// stored at step two. All three steps run even when the first one fails.
        /// </summary>
        public static void RunLogin(string username, string password)
        {
            //checking if imocom is reachable
            Task<bool> RunCheckIfImocomIsReachableAsync = CheckIfImocomIsReachableAsync();
            RunCheckIfImocomIsReachableAsync.Wait();
            ImoComIsReachable = RunCheckIfImocomIsReachableAsync.Result;
            Console.WriteLine("REACHABLE:" + ImoComIsReachable.ToString());

            //gettnig token
            Task<Token> RunGetToken = GetTokenAsync(username, password);
            RunGetToken.Wait();
            AccessToken.Token = RunGetToken.Result;
            // A rejected login returns error JSON without an access_token key, which leaves this
            // null; the check below treats null and empty alike.
            AccessToken.Access_Token = AccessToken.Token.access_token;

            if (string.IsNullOrEmpty(AccessToken.Access_Token))
            {
                TokenIsAquired = false;
            }
            else
            {
                TokenIsAquired = true;
            }
            Console.WriteLine("TOKENAQUIRED:" + TokenIsAquired.ToString());

            //checking if user has licence

            Task<bool> CheckForFreigAsyncTask = CheckForFreigAsync();
            CheckForFreigAsyncTask.Wait();
            UserHasFreig = CheckForFreigAsyncTask.Result;
            Console.WriteLine("USER HAS FREIGABE: " + UserHasFreig.ToString());

            // Any combination not matched by the three tests falls through to NoInternet. For
            // example, if the HEAD probe gets a 405 but the token request succeeds, reachability
            // is false, and the result is NoInternet despite a valid token.
            if (ImoComIsReachable == true && TokenIsAquired == true && UserHasFreig == true) //all clear - normal login
            {
                LoginStatusRaport = ApiLoginStatusRaport.ReachableTokenUserFreig;
                return;
            }

            if (ImoComIsReachable == true && TokenIsAquired == true && UserHasFreig == false) //no freigabe - limmited mode 
            {
                LoginStatusRaport = ApiLoginStatusRaport.ReachableToken;
                return;
            }

            if (ImoComIsReachable == true && TokenIsAquired == false && UserHasFreig == false) // wrong password, username - disable login
            {
                LoginStatusRaport = ApiLoginStatusRaport.Reachable;
                return;
            }

            LoginStatusRaport = ApiLoginStatusRaport.NoInternet;
        }

        /// <summary>
        /// Probes the service with a HEAD request; true only for status 200, and false for any
        /// other status or any exception.
        /// </summary>
        private static async Task<bool> CheckIfImocomIsReachableAsync()
        {
            HttpClient Client = new HttpClient();
            Client.BaseAddress = APIController.ServiceAddress;
            Client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // An empty relative URI resolves to BaseAddress itself, so the probe targets exactly
            // the configured address.
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Head, "");
            var productValue = new ProductInfoHeaderValue("imoCom", "1.0");
            request.Headers.UserAgent.Add(productValue);

            try
            {
                HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Posts a form-encoded password grant to /token. The body is parsed whatever the status,
        /// so an error reply gives a Token whose access_token is null. A network failure or
        /// unparsable body gives a Token with an empty access_token instead.
        /// </summary>
        private static async Task<Token> GetTokenAsync(string username, string password)
        {
            HttpClient Client = new HttpClient();
            Client.BaseAddress = APIController.ServiceAddress;
            Client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "/token");

            var data = new List<KeyValuePair<string, string>>();
            data.Add(new KeyValuePair<string, string>("grant_type", "password"));
            data.Add(new KeyValuePair<string, string>("username", username));
            data.Add(new KeyValuePair<string, string>("password", password));
            request.Content = new FormUrlEncodedContent(data);

            var productValue = new ProductInfoHeaderValue("imoCom", "1.0");
            request.Headers.UserAgent.Add(productValue);

            try
            {
                HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false);

                string responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Deserializing JSON that is the literal null returns a null Token, which RunLogin
                // dereferences when it copies access_token.
                Token tokenR = System.Text.Json.JsonSerializer.Deserialize<Token>(responseString);
                
                return tokenR;
            }
            catch (Exception e)
            {
                Token tokenEx = new Token();
                tokenEx.access_token = "";
                Console.WriteLine(e.Message);
                return tokenEx;
            }
        }

        /// <summary>
        /// Sends the stored token to api/GetFreigeschaltet. The result is true when the reply body
        /// contains the substring "True", compared case-sensitively; a body of "true" therefore
        /// gives false.
        /// </summary>
        private static async Task<bool> CheckForFreigAsync()
        {
            var productValue = new ProductInfoHeaderValue("imoCom", "1.0");
            HttpClient Client = new HttpClient();
            Client.BaseAddress = APIController.ServiceAddress;
            Client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            Client.DefaultRequestHeaders.UserAgent.Add(productValue);
            Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken.Access_Token);
            // Unlike the "/api/..." paths in APITransformedData, this path has no leading slash,
            // so it resolves beneath any path part of ServiceAddress rather than at the host root.
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "api/GetFreigeschaltet");
                     
            try
            {           
                HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false);
                string responseString = response.Content.ReadAsStringAsync().Result;

                // Any exception during the request or while reading the body is caught below and
                // reported as false, the same result as a negative answer.
                if (responseString.Contains("True"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }
        #endregion
    }
}
