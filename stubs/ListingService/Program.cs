// Stand-in for the listing service that imoAPI calls (the seller's server). It answers the same
// requests from the MariaDB data of database/imoCommander.sql: the reachability check, the token
// (password grant against the user table), the licence check (always "not licensed") and every
// table query of APITransformedData, each returned as XML with its schema. Start it with
// --urls http://127.0.0.1:5080.
using System.Collections.Concurrent;
using System.Data;
using System.Security.Cryptography;
using MySqlConnector;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
string connectionString = app.Configuration.GetConnectionString("lorveTo")!;
var tokens = new ConcurrentDictionary<string, string>();

const string Short = @"SELECT o.idobjekt, o.objektart, o.objektArtPreis, o.objektPreis, o.objektFlaechenArt, o.objektFlaeche, o.objektNutzflaeche,
 o.objektZimmer, o.objektErstmalsGefunden, o.objektBeschreibung, o.objektInseratQuelle, o.objektInseratNummer, o.objektNeubau,
 h.idhaus, h.hausAdresseFull, t.idortschaft, t.ortschaftName, t.gemeinde_idgemeinde AS idgemeinde
 FROM objekt o JOIN haus h ON h.idhaus = o.haus_idhaus JOIN ortschaft t ON t.idortschaft = h.ortschaft_idortschaft ";
const string Long = @"SELECT o.*, h.idhaus, h.hausAdresseFull, t.idortschaft, t.ortschaftName, t.gemeinde_idgemeinde AS idgemeinde
 FROM objekt o JOIN haus h ON h.idhaus = o.haus_idhaus JOIN ortschaft t ON t.idortschaft = h.ortschaft_idortschaft ";
const string Order = " ORDER BY o.objektErstmalsGefunden, o.objektInseratNummer";

bool Authorized(HttpRequest request)
{
    string header = request.Headers.Authorization.ToString();
    return header.StartsWith("Bearer ") && tokens.ContainsKey(header.Substring(7));
}

async Task<DataTable> Query(string name, string sql, params (string Name, object? Value)[] parameters)
{
    await using var connection = new MySqlConnection(connectionString);
    await using var command = new MySqlCommand(sql, connection);
    foreach (var (parameterName, value) in parameters)
        command.Parameters.AddWithValue(parameterName, value ?? DBNull.Value);
    var table = new DataTable(name);
    new MySqlDataAdapter(command).Fill(table);
    return table;
}

async Task<IResult> Table(HttpRequest request, string name, string sql, params (string, object?)[] parameters)
{
    if (!Authorized(request)) return Results.Unauthorized();
    var table = await Query(name, sql, parameters);
    var writer = new StringWriter();
    table.WriteXml(writer, XmlWriteMode.WriteSchema);
    return Results.Content(writer.ToString(), "application/xml");
}

app.MapMethods("/", new[] { "HEAD", "GET" }, () => Results.Ok());

app.MapPost("/token", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    string user = form["username"].ToString();
    var found = await Query("benutzer", "SELECT idbenutzer FROM benutzer WHERE benutzerName = @name AND benutzerPasswortHash = SHA2(@password, 256)",
        ("@name", user), ("@password", form["password"].ToString()));
    if (form["grant_type"] != "password" || found.Rows.Count == 0)
        return Results.Json(new Dictionary<string, string> { ["error"] = "invalid_grant", ["error_description"] = "The user name or password is incorrect." }, statusCode: 400);
    string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
    tokens[token] = user;
    DateTime issued = DateTime.UtcNow;
    return Results.Json(new Dictionary<string, object>
    {
        ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 86399, ["userName"] = user,
        [".issued"] = issued.ToString("R"), [".expires"] = issued.AddDays(1).ToString("R"),
    });
});

// The licence is granted by the seller alone: this stand-in never licenses a user.
app.MapGet("/api/GetFreigeschaltet", (HttpRequest request) => Authorized(request) ? Results.Text("False") : Results.Unauthorized());

app.MapGet("/api/GetAnalyze_InseratElementByOrtschaft", (HttpRequest r, int? idOrtschaft, string? ortschaftDBaseId) => idOrtschaft.HasValue
    ? Table(r, "inserate", Short + "WHERE t.idortschaft = @id" + Order, ("@id", idOrtschaft))
    : Table(r, "inserate", Short + "WHERE t.ortschaftDBaseId = @dbase" + Order, ("@dbase", ortschaftDBaseId)));
app.MapGet("/api/GetAnalyze_InseratElementLongByOrtschaft/{id:int}", (HttpRequest r, int id) =>
    Table(r, "inserate", Long + "WHERE t.idortschaft = @id" + Order, ("@id", id)));
app.MapGet("/api/GetAnalyze_InseratElementByHaus/{id:int}", (HttpRequest r, int id) =>
    Table(r, "inserate", Long + "WHERE h.idhaus = @id" + Order, ("@id", id)));
app.MapGet("/api/GetAnalyze_InseratElementByInseratNr/{id:int}", (HttpRequest r, int id) =>
    Table(r, "inserate", Long + "WHERE o.objektInseratNummer = @id", ("@id", id)));
app.MapGet("/api/GetAnalyze_InseratElementByGemeinde", (HttpRequest r, int idGemeinde) =>
    Table(r, "inserate", Short + "WHERE t.gemeinde_idgemeinde = @id" + Order, ("@id", idGemeinde)));
app.MapGet("/api/GetAnalyze_InseratElementLongByGemeinde/{id:int}", (HttpRequest r, int id) =>
    Table(r, "inserate", Long + "WHERE t.gemeinde_idgemeinde = @id" + Order, ("@id", id)));
app.MapGet("/api/GetAnalyze_InseratElementByRegion", (HttpRequest r, double point1_X, double point1_Y, double point2_X, double point2_Y) =>
    Table(r, "inserate", Short + "WHERE h.hausGrWGS84LongitudeXEast BETWEEN @x1 AND @x2 AND h.hausGrWGS84LatitudeYNorth BETWEEN @y1 AND @y2" + Order,
        ("@x1", point1_X), ("@x2", point2_X), ("@y1", point1_Y), ("@y2", point2_Y)));

app.MapGet("/api/GetAnalyze_GemInsLeerElementByGemeinde/{id:int}", (HttpRequest r, int id) =>
    Table(r, "leerflaeche", "SELECT * FROM leerflaeche WHERE gemeinde_idgemeinde = @id ORDER BY leerflJahr DESC", ("@id", id)));
app.MapGet("/api/GetAnalyze_GemInsSteuerElementByGemeinde/{id:int}", (HttpRequest r, int id) =>
    Table(r, "steuerfuesse", "SELECT * FROM steuerfuesse WHERE gemeinde_idgemeinde = @id ORDER BY steuerfJahr DESC", ("@id", id)));
app.MapGet("/api/GetAnalyze_GemInsAnaElementByGemeinde/{id:int}", (HttpRequest r, int id) =>
    Table(r, "analytics", "SELECT * FROM analytics WHERE gemeinde_idgemeinde = @id ORDER BY analyticsJahr DESC", ("@id", id)));

app.MapGet("/api/GetAnalyze_HausElements/{id:int}", (HttpRequest r, int id) =>
    Table(r, "haus", "SELECT * FROM haus WHERE ortschaft_idortschaft = @id ORDER BY idhaus", ("@id", id)));
app.MapGet("/api/GetAnalyze_HausElement", (HttpRequest r, int idHaus) =>
    Table(r, "haus", "SELECT * FROM haus WHERE idhaus = @id", ("@id", idHaus)));
app.MapGet("/api/GetAnalyze_AdressElement/{id:int}", (HttpRequest r, int id) =>
    Table(r, "gebaeudeRegister", "SELECT * FROM gebaeudeRegister WHERE ortschaft_idortschaft = @id ORDER BY idgebaeudeRegister", ("@id", id)));
app.MapGet("/api/GetAnalyze_OrtschaftByDBaseId", (HttpRequest r, string ortschaftDBaseId) =>
    Table(r, "ortschaft", "SELECT * FROM ortschaft WHERE ortschaftDBaseId = @id", ("@id", ortschaftDBaseId)));
app.MapGet("/api/GetAnalyze_GemeindeByDBaseId", (HttpRequest r, string gemeindeDBaseId) =>
    Table(r, "gemeinde", "SELECT * FROM gemeinde WHERE gemeindeDBaseId = @id", ("@id", gemeindeDBaseId)));

// Searches: names match from their start, an address anywhere; an omitted criterion matches all.
app.MapGet("/api/SearchGemeindeAuswahl", (HttpRequest r, string gemeinde, string? kanton) =>
    Table(r, "gemeinden", @"SELECT g.idgemeinde, g.gemeindeName, g.gemeindeNrBfs, g.gemeindeDBaseId, k.kantonKuerzel, k.kantonName
        FROM gemeinde g JOIN kanton k ON k.idkanton = g.kanton_idkanton
        WHERE g.gemeindeName LIKE CONCAT(@gemeinde, '%') AND (@kanton IS NULL OR k.kantonKuerzel = @kanton OR k.kantonName LIKE CONCAT(@kanton, '%'))
        ORDER BY g.gemeindeName", ("@gemeinde", gemeinde), ("@kanton", kanton)));
app.MapGet("/api/SearchOrtschaftAuswahl", (HttpRequest r, string? ortschaft, int? plz) =>
    Table(r, "ortschaften", @"SELECT t.idortschaft, t.ortschaftName, t.ortschaftPLZ, t.ortschaftDBaseId, g.idgemeinde, g.gemeindeName, k.kantonKuerzel
        FROM ortschaft t JOIN gemeinde g ON g.idgemeinde = t.gemeinde_idgemeinde JOIN kanton k ON k.idkanton = g.kanton_idkanton
        WHERE (@ortschaft IS NULL OR t.ortschaftName LIKE CONCAT(@ortschaft, '%')) AND (@plz IS NULL OR t.ortschaftPLZ = @plz)
        ORDER BY t.ortschaftPLZ", ("@ortschaft", ortschaft), ("@plz", plz)));
app.MapGet("/api/SearchHausAuswahl", (HttpRequest r, string adresse, string? ortschaft, int? plz) =>
    Table(r, "haeuser", @"SELECT h.idhaus, h.hausAdresse, h.hausAdresseFull, h.hausNrInserate, t.ortschaftName, t.ortschaftPLZ
        FROM haus h JOIN ortschaft t ON t.idortschaft = h.ortschaft_idortschaft
        WHERE h.hausAdresse LIKE CONCAT('%', @adresse, '%') AND (@ortschaft IS NULL OR t.ortschaftName LIKE CONCAT(@ortschaft, '%'))
        AND (@plz IS NULL OR t.ortschaftPLZ = @plz) ORDER BY h.hausAdresseFull", ("@adresse", adresse), ("@ortschaft", ortschaft), ("@plz", plz)));

app.Run();
