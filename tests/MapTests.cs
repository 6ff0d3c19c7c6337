/*
 * Drives the map control end to end by calling its private handlers and writing its private
 * fields. The constructor logs in, replaces the static region lists with the single region
 * "Altstadt Bern", builds the map, counts its region-rebuild events and keeps its inner SFMap so
 * tests can address layers by index. The tests then check layer order, tree double-clicks, the
 * three search dialogs, the house overview and the region context menu. They check selected
 * records, zoom, centre and the shared region list. Dialog callbacks are always registered with
 * WennOffen before the handler that opens the dialog is invoked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EGIS.Controls;
using EGIS.ShapeFileLib;
using jalreLin;
using lorveTo.Analysis;
using lorveTo.Analysis.MODEL;
using Xunit;
using static imoCommander.Tests.Ui;

namespace imoCommander.Tests
{
    public class MapTests : IDisposable
    {
        private readonly imoCommander_Map map;
        private readonly SFMap sfMap;
        /// <summary>
        /// Counts raises of OnEventRegionNeuAufbauen; RegionsAreAddedEditedAndDeleted expects 4
        /// after its two additions, one rename and one deletion.
        /// </summary>
        private int neuAufbau;

        public MapTests()
        {
            Service.Login();
            // The region lists are static, so they are replaced before the map is built; otherwise
            // regions left by an earlier test would reach the tree and the region layer.
            Analyze_RegionDB.Analyze_Regions = new List<Analyze_RegionElement>();
            Analyze_RegionDB.RegionInserats = new List<Analyze_InseratElement>();
            var region = new Analyze_RegionElement();
            // Corners 7.40/46.94 and 7.45/46.96 give the centre 7.425/46.95 that the tree test
            // expects after zooming to this region.
            region.CreateNew(new Analyze_PointD { Point_X = 7.40, Point_Y = 46.94 }, new Analyze_PointD { Point_X = 7.45, Point_Y = 46.96 }, "Altstadt Bern", "");
            Analyze_RegionDB.Analyze_Regions.Add(region);
            map = new imoCommander_Map();
            map.OnEventRegionNeuAufbauen += (sender, e) => neuAufbau++;
            // Layer indices used below are 0 GWR, 1 PLZ, 2 SCHWEIZ, 3 GEMEINDEN, 4 BUILDING and 5
            // the region layer, whose field 1 holds region GUIDs.
            sfMap = (SFMap)Wert(map, "sfMap1");
        }

        public void Dispose() => map.Dispose();

        /// <summary>
        /// Counts records by walking the layer's enumerator until MoveNext returns false, so an
        /// empty layer gives 0.
        /// </summary>
        private static int Anzahl(ShapeFile layer)
        {
            int anzahl = 0;
            for (ShapeFileEnumerator records = layer.GetShapeFileEnumerator(); records.MoveNext(); ) anzahl++;
            return anzahl;
        }

        /// <summary>
        /// Finds the index of the one record whose attribute matches as a string, such as "25" for
        /// a house id; Single fails the test on no match or on duplicates.
        /// </summary>
        private int Record(int layer, int field, string value) =>
            Enumerable.Range(0, Anzahl(sfMap[layer])).Single(i => sfMap[layer].GetAttributeFieldValues(i)[field] == value);

        /// <summary>
        /// GisPointToPixelCoord depends on the current zoom and centre, so tests set the view first
        /// and only then place the pointer.
        /// </summary>
        private void Maus(double x, double y) => Setzen(map, "mousepos", sfMap.GisPointToPixelCoord(x, y));

        /// <summary>
        /// felder and texte are paired by index, each field name completing a "textBox" control
        /// name. The hit is picked with Equals on the column value, so its type must match the
        /// column: strings for dBase ids, the int 25 for idhaus.
        /// </summary>
        private static void SucheUndWaehle(Form dialog, string[] felder, string[] texte, string spalte, object wert)
        {
            for (int i = 0; i < felder.Length; i++) Feld<TextBox>(dialog, "textBox" + felder[i]).Text = texte[i];
            Klick(dialog, "buttonSuchen");
            ListBox treffer = Feld<ListBox>(dialog, "listBoxTreffer");
            treffer.SelectedItem = treffer.Items.Cast<DataRowView>().Single(r => r[spalte].Equals(wert));
            Klick(dialog, "buttonOK");
        }

        [Fact]
        public void LayersAndTreeComeFromMapsAndRegions()
        {
            TreeView tree = (TreeView)Wert(map, "treeView1");

            Assert.Equal(new[] { "GWR", "PLZ", "SCHWEIZ", "GEMEINDEN", "BUILDING" }, Enumerable.Range(0, 5).Select(i => sfMap[i].Name));
            Assert.Equal("Bahnhofstrasse 3, 8001 Zürich", sfMap[0].GetAttributeFieldValues(0)[1]);
            Assert.Equal(new[] { "Die Schweiz", "Gemeinden", "Ortschaften", "Regionen" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Altstadt Bern", tree.Nodes["Regionen"].Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal(Analyze_RegionDB.Analyze_Regions[0].Analyze_RegionGUI, sfMap[5].GetAttributeFieldValues(0)[1]);
            // Only the X of the initial centre is checked, against the range 5.9 to 10.5.
            Assert.InRange(sfMap.PixelCoordToGisPoint(sfMap.ClientSize.Width / 2, sfMap.ClientSize.Height / 2).X, 5.9, 10.5);
            // Each call renders the whole control anew and converts the point at the current view,
            // so it reflects the zoom and centre set after it is defined.
            Func<double, double, Color> pixel = (x, y) =>
            {
                using (var bild = new Bitmap(sfMap.Width, sfMap.Height))
                {
                    sfMap.DrawToBitmap(bild, new Rectangle(Point.Empty, sfMap.Size));
                    Point p = sfMap.GisPointToPixelCoord(x, y);
                    return bild.GetPixel(p.X, p.Y);
                }
            };
            // Colours are compared as ARGB ints because Color equality also compares whether a
            // colour is named or built from components.
            Assert.Equal(Color.FromArgb(18, 18, 18).ToArgb(), pixel(8.4775, 47.37).ToArgb());
            // The centre 8.4875/47.375 lies midway between the two sample points 8.4775/47.37 and
            // 8.4975/47.38, so both stay on screen at this zoom.
            sfMap.ZoomLevel = 20000;
            sfMap.CentrePoint2D = new PointD(8.4875, 47.375);
            // Houses with listings ("T") are blue, the others keep the layer's grey, both under the
            // faint building outline drawn above them.
            Color mitInseraten = pixel(8.4775, 47.37), ohne = pixel(8.4975, 47.38);
            // Blue means the blue channel exceeds red by more than 100; grey (next assert) means
            // blue and red within 10 of each other and red above 100.
            Assert.True(mitInseraten.B > mitInseraten.R + 100, mitInseraten.ToString());
            Assert.True(Math.Abs(ohne.B - ohne.R) < 10 && ohne.R > 100, ohne.ToString());
        }

        [Fact]
        public void TreeSwitchesLayersAndZoomsToRegions()
        {
            TreeView tree = (TreeView)Wert(map, "treeView1");
            // Calls the private double-click handler directly with a left-button event for the
            // given node.
            Action<TreeNode> klick = node => Aufrufen(map, "treeView1_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));

            klick(tree.Nodes["Ortschaften"]);
            // The chosen layer gets a negative MinZoomLevel while the other switchable layers get
            // one above 1e6.
            Assert.True(sfMap[1].RenderSettings.MinZoomLevel < 0 && sfMap[3].RenderSettings.MinZoomLevel > 1e6 && sfMap[2].RenderSettings.MinZoomLevel > 1e6);
            // Nodes[...] looks up by the node's Name key, which need not equal its Text
            // "Gemeinden".
            klick(tree.Nodes["Gemeinde"]);
            Assert.True(sfMap[3].RenderSettings.MinZoomLevel < 0 && sfMap[1].RenderSettings.MinZoomLevel > 1e6);
            // Double-clicking a region selects its record 0 and centres on the midpoint
            // ((7.40+7.45)/2, (46.94+46.96)/2) = (7.425, 46.95), checked to four decimals.
            klick(tree.Nodes["Regionen"].Nodes[0]);
            Assert.Equal(new[] { 0 }, sfMap[5].SelectedRecordIndices);
            Assert.Equal(7.425, sfMap.CentrePoint2D.X, 4);
            Assert.Equal(46.95, sfMap.CentrePoint2D.Y, 4);
        }

        [Fact]
        public void SearchesSelectTheRecordFound()
        {
            WennOffen<ImoCommander_AuswahlGem>(d => SucheUndWaehle(d, new[] { "Gemeinde", "Kanton" }, new[] { "T", "BE" }, "gemeindeDBaseId", "G0942"));
            Aufrufen(map, "gemeindeSuchen_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { Record(3, 0, "G0942") }, sfMap[3].SelectedRecordIndices);

            WennOffen<ImoCommander_AuswahlOrtschaft>(d => SucheUndWaehle(d, new[] { "Ortschaft", "PLZ" }, new[] { "Zürich", "8004" }, "ortschaftDBaseId", "O8004"));
            Aufrufen(map, "ortschaftSuchen_Click", null, EventArgs.Empty);
            // Choosing a locality clears the municipality selection and makes the locality layer
            // visible.
            Assert.Empty(sfMap[3].SelectedRecordIndices);
            Assert.Equal(new[] { Record(1, 0, "O8004") }, sfMap[1].SelectedRecordIndices);
            Assert.True(sfMap[1].RenderSettings.MinZoomLevel < 0);

            WennOffen<ImoCommander_AuswahlHaus>(d => SucheUndWaehle(d, new[] { "Adresse", "Ortschaft" }, new[] { "Kramgasse 3", "Bern" }, "idhaus", 25));
            Aufrufen(map, "hausSuchen_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { Record(0, 0, "25") }, sfMap[0].SelectedRecordIndices);
            // The house search zooms to 100000 and centres on the house; its X is compared with
            // the database value after scaling by 100000 and rounding, that is to five decimals.
            Assert.Equal(100000, sfMap.ZoomLevel);
            Assert.Equal(Db.Value("SELECT ROUND(hausGrWGS84LongitudeXEast * 100000) FROM haus WHERE idhaus = 25"), (long)Math.Round(sfMap.CentrePoint2D.X * 100000));
        }

        [Fact]
        public void HouseOverviewShowsItsFiguresAndSendsItOn()
        {
            var gesendet = new List<HausAuswahl>();
            map.OnEventHausNachOben += (sender, e) => gesendet.Add(e.HausAuswahlEvent);
            // The view is set before Maus so the pointer's pixel position maps back to
            // 8.5625/47.37.
            sfMap.ZoomLevel = 100000;
            sfMap.CentrePoint2D = new PointD(8.5625, 47.37);
            Maus(8.5625, 47.37);
            // The labels are read inside the dialog callback and asserted only after the handler
            // returns.
            string median = "", inserate = "";

            WennOffen<ImoCommander_MapHausUebersicht>(d =>
            {
                inserate = Feld<Label>(d, "labelInserate").Text;
                median = Feld<Label>(d, "labelMieten255075").Text;
                Klick(d, "buttonAnalysieren");
            });
            Aufrufen(map, "hausUebersichtAnzeigen_Click", null, EventArgs.Empty);

            Assert.Equal("8", inserate);
            // The label holds several rent figures, so only the N0-formatted median must appear in
            // it.
            Assert.Contains(Db.Value("SELECT hausMieten50 FROM haus WHERE idhaus = 8").ToString("N0"), median);
            // Clicking Analysieren raises OnEventHausNachOben exactly once, carrying house 8.
            Assert.Equal(8, gesendet.Single().IdHaus);
        }

        [Fact]
        public void RegionsAreAddedEditedAndDeleted()
        {
            sfMap.ZoomLevel = 100000;
            // At zoom 100000 the left edge of the view lies width/200000 west of the centre; with
            // a width of 800 pixels that is 8.5 − 0.004 = 8.496, the asserted Point1 X of "Sicht".
            sfMap.CentrePoint2D = new PointD(8.5, 47.4);
            WennOffen<ImoCommander_RegionContext>(d => { Feld<TextBox>(d, "textBoxName").Text = "Sicht"; Klick(d, "buttonOK"); });
            Aufrufen(map, "regionbildschirmausschnittFestlegenToolStripMenuItem_Click", null, EventArgs.Empty);

            // In draw mode two clicks span the rectangle; the naming dialog is registered only
            // before the second click, which completes it.
            Aufrufen(map, "regionzeichnenToolStripMenuItem_Click", null, EventArgs.Empty);
            Maus(8.56, 47.38);
            Aufrufen(map, "haus_Click", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Maus(8.48, 47.36);
            WennOffen<ImoCommander_RegionContext>(d => { Feld<TextBox>(d, "textBoxName").Text = "Gezeichnet"; Klick(d, "buttonOK"); });
            Aufrufen(map, "haus_Click", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            Analyze_RegionElement sicht = Analyze_RegionDB.Analyze_Regions.Single(r => r.Analyze_RegionName == "Sicht");
            Analyze_RegionElement gezeichnet = Analyze_RegionDB.Analyze_Regions.Single(r => r.Analyze_RegionName == "Gezeichnet");
            Assert.Equal(8.5 - sfMap.ClientSize.Width / 200000.0, sicht.Point1.Point_X, 6);
            // The corners were clicked as 8.56/47.38 then 8.48/47.36 but are stored smaller first,
            // rounded here to three decimals.
            Assert.Equal(new[] { 8.48, 47.36, 8.56, 47.38 }, new[] { gezeichnet.Point1.Point_X, gezeichnet.Point1.Point_Y, gezeichnet.Point2.Point_X, gezeichnet.Point2.Point_Y }.Select(v => Math.Round(v, 3)));
            // All three region GUIDs, the initial one plus the two added, must appear among the
            // first three region-layer records.
            Assert.Equal(3, Enumerable.Range(0, 3).Select(i => sfMap[5].GetAttributeFieldValues(i)[1]).Intersect(Analyze_RegionDB.Analyze_Regions.Select(r => r.Analyze_RegionGUI)).Count());

            // 8.52/47.37 lies inside the drawn rectangle 8.48–8.56 × 47.36–47.38, so the edit
            // dialog opens on "Gezeichnet".
            Maus(8.52, 47.37);
            WennOffen<ImoCommander_RegionContext>(d =>
            {
                Assert.Equal("Gezeichnet", Feld<TextBox>(d, "textBoxName").Text);
                Feld<TextBox>(d, "textBoxName").Text = "Zentrum";
                Klick(d, "buttonOK");
            });
            Aufrufen(map, "regionBearbeitenToolStripMenuItem_Click", null, EventArgs.Empty);
            // The rename is checked on the same element instance fetched before, and on the tree
            // node text.
            Assert.Equal("Zentrum", gezeichnet.Analyze_RegionName);
            Assert.Contains(((TreeView)Wert(map, "treeView1")).Nodes["Regionen"].Nodes.Cast<TreeNode>(), n => n.Text == "Zentrum");

            WennOffen<ImoCommander_RegionContext>(d => Klick(d, "buttonLoeschen"));
            Aufrufen(map, "regionBearbeitenToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.DoesNotContain(gezeichnet, Analyze_RegionDB.Analyze_Regions);
            // After the deletion two regions remain, "Altstadt Bern" and "Sicht".
            Assert.Equal(2, Anzahl(sfMap[5]));
            Assert.Equal(4, neuAufbau);
        }
    }
}
