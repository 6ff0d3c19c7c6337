-- imoCommander: schema and demo data of the listing database (MariaDB).
-- lorveTo_Com holds the transformed listings and everything the analyses read;
-- lorveTo_Raw2020..2022 hold raw listings as they were collected.
DROP DATABASE IF EXISTS lorveTo_Com;
DROP DATABASE IF EXISTS lorveTo_Raw2020;
DROP DATABASE IF EXISTS lorveTo_Raw2021;
DROP DATABASE IF EXISTS lorveTo_Raw2022;
CREATE DATABASE lorveTo_Com CHARACTER SET utf8mb4;
USE lorveTo_Com;

CREATE TABLE kanton (idkanton INT PRIMARY KEY, kantonName VARCHAR(60) NOT NULL, kantonKuerzel CHAR(2) NOT NULL);
CREATE TABLE gemeinde (idgemeinde INT PRIMARY KEY, gemeindeName VARCHAR(80) NOT NULL, gemeindeNrBfs INT NOT NULL,
  gemeindeSprache VARCHAR(10) NOT NULL, gemeindeDBaseId VARCHAR(20) NOT NULL UNIQUE, kanton_idkanton INT NOT NULL REFERENCES kanton(idkanton));
CREATE TABLE ortschaft (idortschaft INT PRIMARY KEY, ortschaftName VARCHAR(80) NOT NULL, ortschaftPLZ INT NOT NULL, ortschaftZusatzZiff INT NOT NULL,
  ortschaftWGS84LongitudeXEast DOUBLE NOT NULL, ortschaftWGS84LatitudeYNorth DOUBLE NOT NULL, ortschaftDBaseId VARCHAR(20) NOT NULL UNIQUE,
  gemeinde_idgemeinde INT NOT NULL REFERENCES gemeinde(idgemeinde));
CREATE TABLE haus (idhaus INT PRIMARY KEY, hausAdresse VARCHAR(120) NOT NULL DEFAULT '', hausAdresseFull VARCHAR(160) NOT NULL DEFAULT '',
  hausHasMieten INT NOT NULL DEFAULT 0, hausMieten50 INT NOT NULL DEFAULT 0, hausMieten75 INT NOT NULL DEFAULT 0, hausMieten25 INT NOT NULL DEFAULT 0,
  hausHasKaufen INT NOT NULL DEFAULT 0, hausKaufen50 INT NOT NULL DEFAULT 0, hausKaufen75 INT NOT NULL DEFAULT 0, hausKaufen25 INT NOT NULL DEFAULT 0,
  hausNrInserate INT NOT NULL DEFAULT 0, hausLastInserat DATETIME NOT NULL DEFAULT '2000-01-01', hausHasUpdate BOOL NOT NULL DEFAULT FALSE,
  hausGrEgid INT NOT NULL DEFAULT 0, hausGrEgid2 INT NOT NULL DEFAULT 0, hausGrStrassenName VARCHAR(100) NOT NULL, hausGrStrassenNummer VARCHAR(10) NOT NULL,
  hausGrPlz INT NOT NULL DEFAULT 0, hausGrZusatzZiff INT NOT NULL DEFAULT 0, hausGrOrtschaftName VARCHAR(80) NOT NULL DEFAULT '',
  hausGrWGS84LatitudeYNorth DOUBLE NOT NULL, hausGrWGS84LongitudeXEast DOUBLE NOT NULL, hausGrStrassenSprache VARCHAR(10) NOT NULL DEFAULT 'de',
  ortschaft_idortschaft INT NOT NULL REFERENCES ortschaft(idortschaft));
CREATE TABLE objekt (idobjekt INT PRIMARY KEY, objektart VARCHAR(40) NOT NULL, objektArtPreis VARCHAR(40) NOT NULL, objektPreis INT NOT NULL,
  objektFlaechenArt VARCHAR(40) NOT NULL, objektFlaeche INT NOT NULL, objektNutzflaeche INT NOT NULL, objektZimmer VARCHAR(10) NULL,
  objektErstmalsGefunden DATETIME NOT NULL, objektBeschreibung TEXT NOT NULL, objektInseratQuelle VARCHAR(40) NOT NULL, objektInseratNummer INT NOT NULL UNIQUE,
  objektNeubau BOOL NOT NULL, objektBaujahr INT NOT NULL, objektAutobahn INT NOT NULL, objektKindergarten INT NOT NULL, objektOeV INT NOT NULL,
  objektPrimarSchule INT NOT NULL, objektSekundarSchule INT NOT NULL, objektEinkaufsmoeglichkeit INT NOT NULL, objektGeschoss VARCHAR(20) NULL,
  objektLift BOOL NOT NULL, objektParkplatzEinstellplatz BOOL NOT NULL, objektParkplatzAussen BOOL NOT NULL, objektKabelTV BOOL NOT NULL,
  objektCheminee BOOL NOT NULL, objektKinderfreundlich BOOL NOT NULL, objektWasseranschluss BOOL NOT NULL, objektHaustiereErlaubt BOOL NOT NULL,
  objektNebenkosten INT NOT NULL, objektBalkon BOOL NOT NULL, objektRollstuhlgaegig BOOL NOT NULL,
  haus_idhaus INT NOT NULL REFERENCES haus(idhaus));
CREATE TABLE leerflaeche (idleerflaeche INT PRIMARY KEY, leerflGemeindeName1 VARCHAR(80) NOT NULL, leerflBfsId1 INT NOT NULL, leerflJahr INT NOT NULL,
  leerflWohnungsBestand INT NOT NULL, leerflLeerWohnungMiet_01 INT NOT NULL, leerflLeerWohnungMiet_02 INT NOT NULL, leerflLeerWohnungMiet_03 INT NOT NULL,
  leerflLeerWohnungMiet_04 INT NOT NULL, leerflLeerWohnungMiet_05 INT NOT NULL, leerflLeerWohnungMiet_06Plus INT NOT NULL,
  leerflLeerWohnungVerk_01 INT NOT NULL, leerflLeerWohnungVerk_02 INT NOT NULL, leerflLeerWohnungVerk_03 INT NOT NULL,
  leerflLeerWohnungVerk_04 INT NOT NULL, leerflLeerWohnungVerk_05 INT NOT NULL, leerflLeerWohnungVerk_06Plus INT NOT NULL,
  leerflDavonEFH INT NOT NULL, leerflDavonNeubau INT NOT NULL, leerflLeerwohnungsziffer FLOAT NOT NULL,
  gemeinde_idgemeinde INT NOT NULL REFERENCES gemeinde(idgemeinde));
CREATE TABLE steuerfuesse (idsteuerfuesse INT PRIMARY KEY, steuerfGemeindeName VARCHAR(80) NOT NULL, steuerfBfsId1 INT NOT NULL, steuerfJahr INT NOT NULL,
  steuerfEinkommen_Kanton FLOAT NOT NULL, steuerfEinkommen_Gemeinde FLOAT NOT NULL, steuerfEinkommen_Ref FLOAT NOT NULL, steuerfEinkommen_Kat FLOAT NOT NULL,
  steuerfEinkommen_Chr FLOAT NOT NULL, steuerfVermoegen_Kanton FLOAT NOT NULL, steuerfVermoegen_Gemeinde FLOAT NOT NULL, steuerfVermoegen_Ref FLOAT NOT NULL,
  steuerfVermoegen_Kat FLOAT NOT NULL, steuerfVermoegen_Chr FLOAT NOT NULL, steuerfGewinn_Kanton FLOAT NOT NULL, steuerfGewinn_Gemeinde FLOAT NOT NULL,
  steuerfGewinn_Kirche FLOAT NOT NULL, steuerfKapital_Kanton FLOAT NOT NULL, steuerfKapital_Gemeinde FLOAT NOT NULL, steuerfKapital_Kirche FLOAT NOT NULL,
  gemeinde_idgemeinde INT NOT NULL REFERENCES gemeinde(idgemeinde));
CREATE TABLE analytics (idanalytics INT PRIMARY KEY, analyticsGemeinde VARCHAR(80) NOT NULL, analyticsBfsId INT NOT NULL, analyticsJahr INT NOT NULL,
  analyticsEinwohnerzahl INT NOT NULL, analyticsAuslaenderZahl INT NOT NULL, analyticsAuslaenderProzent FLOAT NOT NULL,
  gemeinde_idgemeinde INT NOT NULL REFERENCES gemeinde(idgemeinde));
CREATE TABLE gebaeudeRegister (idgebaeudeRegister INT PRIMARY KEY, grEgid INT NOT NULL, grEgid2 INT NOT NULL, grStrassenName VARCHAR(100) NOT NULL,
  grStrassenNummer VARCHAR(10) NOT NULL, grPLZ INT NOT NULL, grZusatzZiff INT NOT NULL, grOrtschaftName VARCHAR(80) NOT NULL,
  grWGS84LatitudeYNorth DOUBLE NOT NULL, grWGS84LongitudeXEast DOUBLE NOT NULL, grStrassenSprache VARCHAR(10) NOT NULL,
  ortschaft_idortschaft INT NOT NULL REFERENCES ortschaft(idortschaft), gemeinde_idgemeinde INT NOT NULL REFERENCES gemeinde(idgemeinde));
CREATE TABLE benutzer (idbenutzer INT PRIMARY KEY, benutzerName VARCHAR(60) NOT NULL UNIQUE, benutzerPasswortHash CHAR(64) NOT NULL);

INSERT INTO kanton VALUES (1,'Zürich','ZH'),(2,'Bern','BE');
INSERT INTO gemeinde VALUES
(1,'Zürich',261,'de','G0261',1),
(2,'Winterthur',230,'de','G0230',1),
(3,'Uster',198,'de','G0198',1),
(4,'Bern',351,'de','G0351',2),
(5,'Thun',942,'de','G0942',2),
(6,'Biel/Bienne',371,'fr','G0371',2);
INSERT INTO ortschaft VALUES
(1,'Zürich',8001,0,8.4875,47.375,'O8001',1),
(2,'Zürich',8004,0,8.5625,47.375,'O8004',1),
(3,'Winterthur',8400,0,8.73,47.505,'O8400',2),
(4,'Uster',8610,0,8.72,47.345,'O8610',3),
(5,'Bern',3011,0,7.4025,46.95,'O3011',4),
(6,'Bern',3012,0,7.4675,46.95,'O3012',4),
(7,'Thun',3600,0,7.625,46.755,'O3600',5),
(8,'Biel/Bienne',2502,0,7.25,47.15,'O2502',6);
INSERT INTO haus (idhaus,hausGrStrassenName,hausGrStrassenNummer,hausGrWGS84LongitudeXEast,hausGrWGS84LatitudeYNorth,ortschaft_idortschaft) VALUES
(1,'Bahnhofstrasse','3',8.4775,47.37,1),
(2,'Bahnhofstrasse','5',8.4875,47.37,1),
(3,'Bahnhofstrasse','7',8.4975,47.37,1),
(4,'Bahnhofstrasse','9',8.4775,47.38,1),
(5,'Bahnhofstrasse','11',8.4875,47.38,1),
(6,'Bahnhofstrasse','13',8.4975,47.38,1),
(7,'Badenerstrasse','3',8.5525,47.37,2),
(8,'Badenerstrasse','5',8.5625,47.37,2),
(9,'Badenerstrasse','7',8.5725,47.37,2),
(10,'Badenerstrasse','9',8.5525,47.38,2),
(11,'Badenerstrasse','11',8.5625,47.38,2),
(12,'Badenerstrasse','13',8.5725,47.38,2),
(13,'Stadthausstrasse','3',8.72,47.5,3),
(14,'Stadthausstrasse','5',8.73,47.5,3),
(15,'Stadthausstrasse','7',8.74,47.5,3),
(16,'Stadthausstrasse','9',8.72,47.51,3),
(17,'Stadthausstrasse','11',8.73,47.51,3),
(18,'Stadthausstrasse','13',8.74,47.51,3),
(19,'Zürichstrasse','3',8.71,47.34,4),
(20,'Zürichstrasse','5',8.72,47.34,4),
(21,'Zürichstrasse','7',8.73,47.34,4),
(22,'Zürichstrasse','9',8.71,47.35,4),
(23,'Zürichstrasse','11',8.72,47.35,4),
(24,'Zürichstrasse','13',8.73,47.35,4),
(25,'Kramgasse','3',7.3925,46.945,5),
(26,'Kramgasse','5',7.4025,46.945,5),
(27,'Kramgasse','7',7.4125,46.945,5),
(28,'Kramgasse','9',7.3925,46.955,5),
(29,'Kramgasse','11',7.4025,46.955,5),
(30,'Kramgasse','13',7.4125,46.955,5),
(31,'Länggassstrasse','3',7.4575,46.945,6),
(32,'Länggassstrasse','5',7.4675,46.945,6),
(33,'Länggassstrasse','7',7.4775,46.945,6),
(34,'Länggassstrasse','9',7.4575,46.955,6),
(35,'Länggassstrasse','11',7.4675,46.955,6),
(36,'Länggassstrasse','13',7.4775,46.955,6),
(37,'Bälliz','3',7.615,46.75,7),
(38,'Bälliz','5',7.625,46.75,7),
(39,'Bälliz','7',7.635,46.75,7),
(40,'Bälliz','9',7.615,46.76,7),
(41,'Bälliz','11',7.625,46.76,7),
(42,'Bälliz','13',7.635,46.76,7),
(43,'Zentralstrasse','3',7.24,47.145,8),
(44,'Zentralstrasse','5',7.25,47.145,8),
(45,'Zentralstrasse','7',7.26,47.145,8),
(46,'Zentralstrasse','9',7.24,47.155,8),
(47,'Zentralstrasse','11',7.25,47.155,8),
(48,'Zentralstrasse','13',7.26,47.155,8);

-- Addresses and building-register numbers of the houses.
UPDATE haus h JOIN ortschaft o ON o.idortschaft = h.ortschaft_idortschaft JOIN gemeinde g ON g.idgemeinde = o.gemeinde_idgemeinde
SET h.hausAdresse = CONCAT(h.hausGrStrassenName, ' ', h.hausGrStrassenNummer),
    h.hausAdresseFull = CONCAT(h.hausGrStrassenName, ' ', h.hausGrStrassenNummer, ', ', o.ortschaftPLZ, ' ', o.ortschaftName),
    h.hausGrEgid = 190000000 + h.idhaus, h.hausGrPlz = o.ortschaftPLZ, h.hausGrOrtschaftName = o.ortschaftName, h.hausGrStrassenSprache = g.gemeindeSprache;
INSERT INTO gebaeudeRegister
SELECT h.idhaus, h.hausGrEgid, h.hausGrEgid2, h.hausGrStrassenName, h.hausGrStrassenNummer, h.hausGrPlz, h.hausGrZusatzZiff, h.hausGrOrtschaftName,
       h.hausGrWGS84LatitudeYNorth, h.hausGrWGS84LongitudeXEast, h.hausGrStrassenSprache, h.ortschaft_idortschaft, o.gemeinde_idgemeinde
FROM haus h JOIN ortschaft o ON o.idortschaft = h.ortschaft_idortschaft;

-- Listings: every house but the last of each street holds four objects, each listed twice
-- (a first listing and a later one at another price), 2012 to 2023.
INSERT INTO objekt
WITH RECURSIVE seq AS (SELECT 0 AS s UNION ALL SELECT s + 1 FROM seq WHERE s < 7),
art (t, objektart, objektArtPreis, flaechenArt, fmin, fspan, preisProM2) AS (
  SELECT 0, 'Wohnung', 'Mietpreis pro Monat', 'Wohnfläche', 45, 90, 24 UNION ALL
  SELECT 1, 'Wohnung', 'Kaufpreis', 'Wohnfläche', 60, 90, 9500 UNION ALL
  SELECT 2, 'Haus', 'Mietpreis pro Monat', 'Wohnfläche', 120, 80, 21 UNION ALL
  SELECT 3, 'Haus', 'Kaufpreis', 'Wohnfläche', 130, 120, 8200 UNION ALL
  SELECT 4, 'Bauland', 'Kaufpreis', 'Grundstückfläche', 400, 800, 950 UNION ALL
  SELECT 5, 'Parkplatz', 'Mietpreis pro Monat', 'Parkplatz', 12, 1, 10 UNION ALL
  SELECT 6, 'Reihenhaus', 'Mietpreis pro Jahr', 'Wohnfläche', 110, 60, 260 UNION ALL
  SELECT 7, 'Attika', 'Kaufpreis', 'Wohnfläche', 90, 80, 12000 UNION ALL
  SELECT 8, 'Mehrfamilienhaus', 'Kaufpreis', 'Wohnfläche', 300, 300, 6500 UNION ALL
  SELECT 9, 'Studio', 'Mietpreis pro Monat', 'Wohnfläche', 25, 15, 32 UNION ALL
  SELECT 10, 'Gewerbeobjekt', 'Jährlicher Mietpreis pro m2', 'Bürofläche', 80, 220, 220 UNION ALL
  SELECT 11, 'Einzelgarage', 'Mietpreis pro Monat', 'Einzelgarage', 18, 1, 9),
g (idgemeinde, faktor) AS (SELECT 1, 1.30 UNION ALL SELECT 2, 1.00 UNION ALL SELECT 3, 1.05 UNION ALL SELECT 4, 1.00 UNION ALL SELECT 5, 0.85 UNION ALL SELECT 6, 0.80),
o AS (SELECT h.idhaus AS h, seq.s, seq.s DIV 2 AS k, seq.s MOD 2 AS wieder, h.hausGrStrassenName AS strasse, o.ortschaftName AS ort, g.faktor
      FROM haus h JOIN ortschaft o ON o.idortschaft = h.ortschaft_idortschaft JOIN g ON g.idgemeinde = o.gemeinde_idgemeinde JOIN seq
      WHERE h.idhaus MOD 6 <> 0),
f AS (SELECT o.*, a.*, a.fmin + (o.h * 13 + o.k * 29) MOD a.fspan AS fl FROM o JOIN art a ON a.t = (o.h + o.k * 5) MOD 12)
SELECT h * 10 + s, objektart, objektArtPreis,
       ROUND(IF(t = 10, preisProM2, fl * preisProM2) * faktor * (1 + wieder * 0.04 + ((h + k) MOD 5) * 0.03)),
       flaechenArt, IF(t = 10, 0, fl), IF(t = 10, fl, 0),
       IF(t IN (4, 5, 10, 11), NULL, CONCAT(1 + fl DIV 35, IF(fl MOD 2 = 0, '1/2', ''))),
       '2012-02-01' + INTERVAL ((h * 389 + k * 811) MOD 3500 + wieder * 240) DAY,
       CONCAT(objektart, ' an der ', strasse, ' in ', ort), ELT(1 + (h + s) MOD 3, 'COMPARIS', 'HOMEGATE', 'IMMOSCOUT'), 100000 + h * 10 + s,
       (h + k) MOD 4 = 0, IF((h + k) MOD 4 = 0, 2019, 1950 + (h * 7 + k) MOD 65), 500 + (h * 131) MOD 4000, 100 + (h * 17 + k) MOD 900,
       50 + (h * 23) MOD 600, 200 + (h * 11) MOD 900, 400 + (h * 19) MOD 1500, (h * 29 + k) MOD 800,
       IF(t IN (0, 1, 7, 9), ELT(1 + k, 'EG', '1. OG', '2. OG', '3. OG'), IF(t IN (4, 5, 11), NULL, '')),
       t IN (1, 7, 8), h MOD 2 = 0, h MOD 3 = 0, TRUE, (h + k) MOD 5 = 0, (h + k) MOD 2 = 1, t = 4, h MOD 4 <> 1,
       IF(t IN (0, 2, 9), 150 + (h * 7) MOD 250, 0), t IN (0, 1, 7), (h + k) MOD 3 = 0, h
FROM f;

-- House figures from their listings: counts, quartiles of monthly rents and of purchase prices.
UPDATE haus h JOIN (SELECT haus_idhaus, COUNT(*) AS n, MAX(objektErstmalsGefunden) AS zuletzt,
                           SUM(objektArtPreis LIKE 'Miet%' OR objektArtPreis LIKE 'Jährlicher Miet%') AS mieten, SUM(objektArtPreis LIKE 'Kauf%') AS kaufen
                    FROM objekt GROUP BY haus_idhaus) x ON x.haus_idhaus = h.idhaus
SET h.hausNrInserate = x.n, h.hausLastInserat = x.zuletzt, h.hausHasMieten = x.mieten, h.hausHasKaufen = x.kaufen;
UPDATE haus h JOIN (SELECT DISTINCT haus_idhaus,
                           PERCENTILE_CONT(0.25) WITHIN GROUP (ORDER BY objektPreis) OVER (PARTITION BY haus_idhaus) AS p25,
                           PERCENTILE_CONT(0.50) WITHIN GROUP (ORDER BY objektPreis) OVER (PARTITION BY haus_idhaus) AS p50,
                           PERCENTILE_CONT(0.75) WITHIN GROUP (ORDER BY objektPreis) OVER (PARTITION BY haus_idhaus) AS p75
                    FROM objekt WHERE objektArtPreis = 'Mietpreis pro Monat') x ON x.haus_idhaus = h.idhaus
SET h.hausMieten25 = ROUND(x.p25), h.hausMieten50 = ROUND(x.p50), h.hausMieten75 = ROUND(x.p75);
UPDATE haus h JOIN (SELECT DISTINCT haus_idhaus,
                           PERCENTILE_CONT(0.25) WITHIN GROUP (ORDER BY objektPreis) OVER (PARTITION BY haus_idhaus) AS p25,
                           PERCENTILE_CONT(0.50) WITHIN GROUP (ORDER BY objektPreis) OVER (PARTITION BY haus_idhaus) AS p50,
                           PERCENTILE_CONT(0.75) WITHIN GROUP (ORDER BY objektPreis) OVER (PARTITION BY haus_idhaus) AS p75
                    FROM objekt WHERE objektArtPreis = 'Kaufpreis') x ON x.haus_idhaus = h.idhaus
SET h.hausKaufen25 = ROUND(x.p25), h.hausKaufen50 = ROUND(x.p50), h.hausKaufen75 = ROUND(x.p75);

-- Vacancy (2015-2022), tax rates (2018-2022) and population (2016-2022) of each municipality.
INSERT INTO leerflaeche
WITH RECURSIVE j AS (SELECT 2015 AS jahr UNION ALL SELECT jahr + 1 FROM j WHERE jahr < 2022),
b AS (SELECT g.*, j.jahr, j.jahr - 2015 AS n, ROUND(g.gemeindeNrBfs * 40 + 12000 + (j.jahr - 2015) * g.gemeindeNrBfs * 0.6) AS bestand FROM gemeinde g JOIN j)
SELECT idgemeinde * 100 + n, gemeindeName, gemeindeNrBfs, jahr, bestand,
       3 + (idgemeinde + n) MOD 7, 10 + (idgemeinde * 3 + n) MOD 12, 14 + (idgemeinde + n * 2) MOD 15, 8 + (idgemeinde * 5 + n) MOD 9,
       3 + (idgemeinde + n) MOD 4, 1 + (idgemeinde + n) MOD 3, (idgemeinde + n) MOD 3, 1 + (idgemeinde * 2 + n) MOD 4,
       2 + (idgemeinde + n) MOD 5, 2 + (idgemeinde * 3 + n) MOD 4, 1 + (idgemeinde + n) MOD 3, (idgemeinde + n) MOD 2,
       4 + (idgemeinde + n) MOD 6, 5 + (idgemeinde * 7 + n) MOD 11, 0, idgemeinde
FROM b;
UPDATE leerflaeche SET leerflLeerwohnungsziffer = ROUND(100 * (leerflLeerWohnungMiet_01 + leerflLeerWohnungMiet_02 + leerflLeerWohnungMiet_03
  + leerflLeerWohnungMiet_04 + leerflLeerWohnungMiet_05 + leerflLeerWohnungMiet_06Plus + leerflLeerWohnungVerk_01 + leerflLeerWohnungVerk_02
  + leerflLeerWohnungVerk_03 + leerflLeerWohnungVerk_04 + leerflLeerWohnungVerk_05 + leerflLeerWohnungVerk_06Plus) / leerflWohnungsBestand, 2);
INSERT INTO steuerfuesse
WITH RECURSIVE j AS (SELECT 2018 AS jahr UNION ALL SELECT jahr + 1 FROM j WHERE jahr < 2022),
k (idkanton, kanton) AS (SELECT 1, 100 UNION ALL SELECT 2, 154)
SELECT g.idgemeinde * 100 + j.jahr - 2018, g.gemeindeName, g.gemeindeNrBfs, j.jahr,
       k.kanton - (j.jahr - 2018), 90 + g.gemeindeNrBfs MOD 40 - (j.jahr - 2018), 10 + g.idgemeinde MOD 4, 11 + g.idgemeinde MOD 3, 14,
       k.kanton - (j.jahr - 2018), 90 + g.gemeindeNrBfs MOD 40 - (j.jahr - 2018), 10 + g.idgemeinde MOD 4, 11 + g.idgemeinde MOD 3, 14,
       k.kanton, 90 + g.gemeindeNrBfs MOD 40, 12, k.kanton, 90 + g.gemeindeNrBfs MOD 40, 12, g.idgemeinde
FROM gemeinde g JOIN k ON k.idkanton = g.kanton_idkanton JOIN j;
INSERT INTO analytics
WITH RECURSIVE j AS (SELECT 2016 AS jahr UNION ALL SELECT jahr + 1 FROM j WHERE jahr < 2022),
e AS (SELECT g.*, j.jahr, ROUND(g.gemeindeNrBfs * 600 * (1 + (j.jahr - 2016) * 0.008)) AS einwohner,
             (0.22 + (g.idgemeinde MOD 4) * 0.03 + (j.jahr - 2016) * 0.002) AS anteil FROM gemeinde g JOIN j)
SELECT idgemeinde * 100 + jahr - 2016, gemeindeName, gemeindeNrBfs, jahr, einwohner, ROUND(einwohner * anteil), ROUND(anteil * 100, 1), idgemeinde
FROM e;

-- Demo login of the listing service: user "demo", password "demo".
INSERT INTO benutzer VALUES (1, 'demo', SHA2('demo', 256));

-- Raw listings as collected, one database per year.
CREATE DATABASE lorveTo_Raw2020 CHARACTER SET utf8mb4;
CREATE DATABASE lorveTo_Raw2021 CHARACTER SET utf8mb4;
CREATE DATABASE lorveTo_Raw2022 CHARACTER SET utf8mb4;
CREATE TABLE lorveTo_Raw2020.inseratRaw (inseratNr INT PRIMARY KEY, eintrag TEXT NOT NULL, eintragTrash TEXT NOT NULL, erstmalsGefunden VARCHAR(20) NOT NULL, eintragLang TEXT NOT NULL);
CREATE TABLE lorveTo_Raw2021.inseratRaw LIKE lorveTo_Raw2020.inseratRaw;
CREATE TABLE lorveTo_Raw2022.inseratRaw LIKE lorveTo_Raw2020.inseratRaw;
INSERT INTO lorveTo_Raw2020.inseratRaw
WITH RECURSIVE n AS (SELECT 1 AS i UNION ALL SELECT i + 1 FROM n WHERE i < 150)
SELECT 2000000 + i, CONCAT('Wohnung;', 40 + i MOD 90, ' m2;CHF ', 1200 + i * 7), '', CONCAT('2020-', LPAD(1 + i MOD 12, 2, '0'), '-15'),
       CONCAT('Wohnung mit ', 1 + i MOD 5, ' Zimmern, ', 40 + i MOD 90, ' m2, CHF ', 1200 + i * 7, ' pro Monat') FROM n;
INSERT INTO lorveTo_Raw2021.inseratRaw
WITH RECURSIVE n AS (SELECT 1 AS i UNION ALL SELECT i + 1 FROM n WHERE i < 230)
SELECT 2100000 + i, CONCAT('Haus;', 100 + i MOD 150, ' m2;CHF ', 650000 + i * 1000), '', CONCAT('2021-', LPAD(1 + i MOD 12, 2, '0'), '-15'),
       CONCAT('Haus mit ', 3 + i MOD 5, ' Zimmern, ', 100 + i MOD 150, ' m2, Kaufpreis CHF ', 650000 + i * 1000) FROM n;
INSERT INTO lorveTo_Raw2022.inseratRaw
WITH RECURSIVE n AS (SELECT 1 AS i UNION ALL SELECT i + 1 FROM n WHERE i < 95)
SELECT 2200000 + i, CONCAT('Bauland;', 400 + i * 5, ' m2;CHF ', 300000 + i * 4000), '', CONCAT('2022-', LPAD(1 + i MOD 12, 2, '0'), '-15'),
       CONCAT('Bauland ', 400 + i * 5, ' m2, Kaufpreis CHF ', 300000 + i * 4000) FROM n;

-- Account of the program and of the listing service.
CREATE USER IF NOT EXISTS 'imocommander'@'localhost' IDENTIFIED BY 'imocommander';
CREATE USER IF NOT EXISTS 'imocommander'@'127.0.0.1' IDENTIFIED BY 'imocommander';
GRANT SELECT ON `lorveTo\_%`.* TO 'imocommander'@'localhost';
GRANT SELECT ON `lorveTo\_%`.* TO 'imocommander'@'127.0.0.1';
