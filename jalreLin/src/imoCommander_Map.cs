/*
 * Shows the GWR, PLZ, SCHWEIZ, GEMEINDEN and BUILDING shapefiles and an in-memory REGION layer in
 * an EGIS SFMap beside a tree of map views. Searches, clicks and context-menu choices become
 * selections, dialogs and events raised to the host. The constructor adds the layers in a fixed
 * order, so layer index 0 is GWR, 1 PLZ, 3 GEMEINDEN and 5 REGION, and the click handlers read
 * attributes by those indexes. Id-to-record lists built once after loading let the search dialogs
 * turn a chosen id into a record to select and zoom to. Regions live in
 * Analyze_RegionDB.Analyze_Regions, and whenever they change NeuAufbauShapeFileRegion rebuilds the
 * REGION layer, tree, menu state and region list, then raises OnEventRegionNeuAufbauen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using lorveTo.Analysis;
using lorveTo.Analysis.MODEL;
using lorveTo.Analysis.CONTROLLER;
using EGIS.ShapeFileLib;
using EGIS.Controls;
using EGIS.Projections;
using System.IO;

namespace jalreLin
{
    public partial class imoCommander_Map : UserControl
    {
        private MapTreeNodeTypes MapTreeNodeTyp;
        private GemeindeAuswahl GemeindeAuswahl;
        private OrtschaftAuswahl OrtschaftAuswahl;
        private HausAuswahl HausAuswahl;
        private RegionAuswahl Regionauswahl;
        /// <summary>
        /// The order in which InitializeAllShapes and SetupREGION add these layers fixes their
        /// index in sfMap1, and the handlers rely on it: GWR 0, PLZ 1, SCHWEIZ 2, GEMEINDEN 3,
        /// BUILDING 4, REGION 5.
        /// </summary>
        private ShapeFile GWR;
        private ShapeFile PLZ;
        private ShapeFile SCHWEIZ;
        private ShapeFile GEMEINDEN;
        private ShapeFile BUILDING;
        private ShapeFile REGION;

        private  int SearchRecGWR;
        private  int SearchRecPLZ;
        private  int SearchRecGEMEINDE;
        private contextactivation SetContextactivation;
        /// <summary>
        /// Thresholds used to hide or show a layer. Assigning MinZoomLevelInvisible puts a layer's
        /// minimum zoom far above the levels used here (hausSuchen sets 100000). Assigning
        /// MinZoomLevelVisible puts it below zero. So of PLZ, GEMEINDEN and SCHWEIZ only the layer
        /// given the second value is drawn.
        /// </summary>
        private float MinZoomLevelInvisible = 10000000;
        private float MinZoomLevelVisible = -10000000;
        /// <summary>
        /// Gates the DrawMap call in sfMap1_PaintBackground.
        /// </summary>
        private bool drawMapInBackgroundLayer;
        private SuchenVisabilitys SetSuchenVisabilitysEnum;
        /// <summary>
        /// Last pointer position over the map in client pixels, kept by sfMap1_MouseMove. The
        /// context-menu handlers and the region drawing steps hit-test or convert this point
        /// instead of their own event location.
        /// </summary>
        private Point mousepos = new Point();
        /// <summary>
        /// Step of the two-click region drawing. The Region Zeichnen menu item arms it, and each
        /// left click on the map advances it in RegionZeichenRun.
        /// </summary>
        private RegionzeichnenStatus regionZeichnenModus = RegionzeichnenStatus.modeOff;
        /// <summary>
        /// Two map-coordinate corners of the region being created, filled either by two clicks or
        /// from the visible map area, and read by AddRegion.
        /// </summary>
        PointD ErsterClick = new PointD();
        PointD ZweiterClick = new PointD();
        /// <summary>
        /// Events raised to the host when the user asks for an analysis. They are invoked without a
        /// null check, so a host must subscribe before a menu item or dialog can fire them.
        /// </summary>
        public event EventHandlerHaus OnEventHausNachOben;
        public event EventHandlerGemeinde OnEventGemeindeNachOben;
        public event EventHandlerOrtschaft OnEventOrtschaftNachOben;
        public event EventHandlerRegion OnEventRegionNachOben;

        /// <summary>
        /// Raised last in NeuAufbauShapeFileRegion, after the region layer, tree and lists are
        /// rebuilt. It is also invoked without a null check.
        /// </summary>
        public event EventHandler OnEventRegionNeuAufbauen;

        public delegate void EventHandlerGemeinde(object sender, EventGemeindeAnalysierenFull data);
        public delegate void EventHandlerHaus(object sender, EventHausAnalysierenFull data);
        public delegate void EventHandlerOrtschaft(object sender, EventOrtschaftAnalysierenFull data);
        public delegate void EventHandlerRegion(object sender, EventRegionAnalysierenFull data);

        /// <summary>
        /// Kind of tree entry. EineRegion marks a single region node whose MapTreeNode carries its
        /// GUID.
        /// </summary>
        public enum MapTreeNodeTypes
        {
            Schweiz,
            Gemeinde,
            Ortschaften,
            Region,
            EineRegion
        }

        /// <summary>
        /// Stored in each TreeNode.Tag by PopulateTreeView so the click handler can tell which view
        /// or region was chosen. regionGUID is only filled for EineRegion nodes.
        /// </summary>
        public class MapTreeNode
        {
            public MapTreeNode(MapTreeNodeTypes mapTreeNodeType)
            {
                MapTreeNodeType = mapTreeNodeType;
            }

            public MapTreeNodeTypes MapTreeNodeType { get; set; }
            public string regionGUID { get; set; }
        }

        /// <summary>
        /// Which of the Gemeinde and Ortschaft analysis menu items setcontextMenuSetActivation
        /// enables. At most one of the two is enabled at a time.
        /// </summary>
        private enum contextactivation
        {
            AllOff,
            gemeindeOffPlZOn,
            gemeindeOnPlzOff,
        }

        /// <summary>
        /// modeOff means clicks draw nothing; ersterClick waits for the first corner; zweiterClick
        /// waits for the second.
        /// </summary>
        private enum RegionzeichnenStatus
        {
            modeOff,
            ersterClick,
            zweiterClick
        }

        /// <summary>
        /// Tells SetSuchenVisabilitys which layer a finished search should show.
        /// </summary>
        private enum SuchenVisabilitys
        {
            HausSuchen,
            GemeindeSuchen,
            OrtschaftSuchen
        }

        /// <summary>
        /// Setup order matters. The coordinate system is set before layers are added and before
        /// SetupREGION reads its WKT. The layers must exist before SetupShapeFileDatabases
        /// enumerates them. SetupLabels already reads Analyze_RegionDB to enable the region menu
        /// item.
        /// </summary>
        public imoCommander_Map()
        {
            InitializeComponent();
            DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.toolStrip1.Renderer = new ToolStripOverride();

            // EPSG 4326 is WGS 84 longitude/latitude. InitializeAllShapes sets it again and also
            // turns on Mercator display.
            sfMap1.MapCoordinateReferenceSystem = CoordinateReferenceSystemFactory.Default.GetCRSById(4326);

            SetupLabels();
            InitializeAllShapes();
            SetupShapeFileDatabases();
            PopulateTreeView();
        }
        /// <summary>
        /// Lookup tables filled by SetupShapeFileDatabases, each pairing a layer's id attribute
        /// with the shape's record index. The search handlers and ZoomToRegion query them with
        /// LINQ.
        /// </summary>
        private List<GemeindeElement> GemeindeElements { get; set; }
        private List<OrtschaftElement> OrtschaftElements { get; set; }
        private List<HausElement> HausElements { get; set; }
        private List<RegionElement> RegionElements { get; set; }

        
        /// <summary>
        /// Pairs the untrimmed field 0 of a GEMEINDEN record with its record index.
        /// </summary>
        private struct GemeindeElement
        {
          public   string gemeindeDBaseId;
          public   int recordIndex;
        }

        /// <summary>
        /// Pairs the untrimmed field 0 of a PLZ record with its record index.
        /// </summary>
        private struct OrtschaftElement
        {
          public   string ortschaftDBaseId;
          public   int recordIndex;
        }
        /// <summary>
        /// Pairs a REGION record's GUID, field 1, with its record index.
        /// </summary>
        private struct RegionElement
        {
          public   string regionGuid;
          public   int recordIndex;
        }

        /// <summary>
        /// Pairs a GWR record's field 0, parsed as an integer, with its record index.
        /// </summary>
        private struct HausElement
        {
           public int hausId;
           public int recordindex;
        }

        /// <summary>
        /// Builds lists that map each layer's id attribute to its shape record index, so that an id
        /// from a search or the tree can be turned into a record to select. This must run after
        /// InitializeAllShapes, which loads the layers it reads.
        /// </summary>
        private void SetupShapeFileDatabases()
        {
            GemeindeElements = new List<GemeindeElement>();
            OrtschaftElements = new List<OrtschaftElement>();
            RegionElements = new List<RegionElement>();
            HausElements = new List<HausElement>();

            //GEMEINDE LISTE
            ShapeFileEnumerator enumerate1 = GEMEINDEN.GetShapeFileEnumerator();
            while (enumerate1.MoveNext())
            {
                int recIndex = enumerate1.CurrentShapeIndex;
                string[] recAttributes = GEMEINDEN.GetAttributeFieldValues(recIndex);
                // The value is not trimmed. gemeindeSuchen_Click compares it with ==, so it must
                // equal the dialog's GemeindeDBaseId exactly, spaces included.
                string GemeindeId = recAttributes[0];
                GemeindeElement gemeindeelement = new GemeindeElement() { gemeindeDBaseId = GemeindeId, recordIndex = recIndex };
                GemeindeElements.Add(gemeindeelement);
            }
            //PLZUNDORTSCHAFT LISTE ----> ORtSCHAFT=PLZ
            ShapeFileEnumerator enumerate2 = PLZ.GetShapeFileEnumerator();
            while (enumerate2.MoveNext())
            {
                int recIndex = enumerate2.CurrentShapeIndex;
                string[] recAttributes = PLZ.GetAttributeFieldValues(recIndex);
                string OrtschaftId = recAttributes[0];
                OrtschaftElement ortschaftelement = new OrtschaftElement() { ortschaftDBaseId = OrtschaftId, recordIndex = recIndex };
                OrtschaftElements.Add(ortschaftelement);
            }
            //REGION LISTE
            ShapeFileEnumerator enumerate3 = REGION.GetShapeFileEnumerator();
            while (enumerate3.MoveNext())
            {
                int recIndex = enumerate3.CurrentShapeIndex;
                string[] recAttributes = REGION.GetAttributeFieldValues(recIndex);
                // Field 1 holds the GUID because SetupREGION writes REG_NA first and GUID second.
                string RegionId = recAttributes[1];
                RegionElement regionelement = new RegionElement() { regionGuid = RegionId, recordIndex = recIndex };
                RegionElements.Add(regionelement);
            }
            //HAUSLISTE
            ShapeFileEnumerator enumerate4 = GWR.GetShapeFileEnumerator();
            while (enumerate4.MoveNext())
            {
                int recIndex = enumerate4.CurrentShapeIndex;
                string[]  recAttributes = GWR.GetAttributeFieldValues(recIndex);
                string  HausId = recAttributes[0];
                // Convert.ToInt32 throws on a value that is not an integer, which would abort the
                // constructor. A null string becomes 0.
                HausElement hauselement = new HausElement() { recordindex = recIndex , hausId = Convert.ToInt32(HausId)};
                HausElements.Add(hauselement);
            }
            Console.WriteLine("ANZAHL HAUS ELEMENTS:" + HausElements.Count.ToString());
        }
        /// <summary>
        /// Rebuilds only the region list after the REGION layer was recreated. It must run after
        /// SetupREGION, since the record indexes come from the new layer.
        /// </summary>
        private void ReSetupShapeFileDatabaseRegion()
        {
            RegionElements.Clear();
            //REGION LISTE
            ShapeFileEnumerator enumerate3 = REGION.GetShapeFileEnumerator();
            while (enumerate3.MoveNext())
            {
                int recIndex = enumerate3.CurrentShapeIndex;
                string[] recAttributes = REGION.GetAttributeFieldValues(recIndex);
                string RegionId = recAttributes[1];
                RegionElement regionelement = new RegionElement() { regionGuid = RegionId, recordIndex = recIndex };
                RegionElements.Add(regionelement);
            }
        }

        /// <summary>
        /// Puts the toolbar in its idle state: the loading indicator is hidden, both analysis items
        /// are disabled, and each ToolStripLabel's margin is set by GUI_SetToolStripLabels.
        /// </summary>
        private void SetupLabels()
        {
            toolStripButtonLade.Visible = false;
            toolStripLabelLADE.Text = "";
            SetContextactivation = contextactivation.AllOff;
            setcontextMenuSetActivation();

            foreach (ToolStripLabel item in toolStrip1.Items.OfType<ToolStripLabel>())
            {
                GUI_SetToolStripLabels.SetToolStripLabelMargin(item);
            }
        }

        /// <summary>
        /// Rebuilds the whole tree each time. Calling it after region changes therefore adds new
        /// regions, drops deleted ones and re-expands every node.
        /// </summary>
        private void PopulateTreeView()
        {
            treeView1.Nodes.Clear();
            TreeNode SchweizNode = new TreeNode
            {
                Name = "SchweizUebersicht",
                Text = "Die Schweiz",
                Tag = new MapTreeNode(MapTreeNodeTypes.Schweiz)
            };
            TreeNode GemeindeNode = new TreeNode
            {
                Name = "Gemeinde",
                Text = "Gemeinden",
                Tag = new MapTreeNode(MapTreeNodeTypes.Gemeinde)
            };
            TreeNode OrtschaftNode = new TreeNode
            {
                Name = "Ortschaften",
                Text = "Ortschaften",
                Tag = new MapTreeNode(MapTreeNodeTypes.Ortschaften)
            };
            TreeNode RegionNode = new TreeNode
            {
                Name = "Regionen",
                Text = "Regionen",
                Tag = new MapTreeNode(MapTreeNodeTypes.Region)
            };

            // Adds one child per stored region, in list order. Both the node Name and the tag
            // carry the region GUID; the text shows the region name.
            foreach (var item in Analyze_RegionDB.Analyze_Regions)
            {
                TreeNode EineRegionNode = new TreeNode
                {
                    Name = item.Analyze_RegionGUI,
                    Text = item.Analyze_RegionName
                };
                MapTreeNode RegionTreeNode = new MapTreeNode(MapTreeNodeTypes.EineRegion);
                RegionTreeNode.regionGUID = item.Analyze_RegionGUI;

                EineRegionNode.Tag = RegionTreeNode;
                RegionNode.Nodes.Add(EineRegionNode);
            }

            treeView1.Nodes.Add(SchweizNode);
            treeView1.Nodes.Add(GemeindeNode);
            treeView1.Nodes.Add(OrtschaftNode);
            treeView1.Nodes.Add(RegionNode);
            treeView1.ExpandAll();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }


        /// <summary>
        /// Attached to NodeMouseClick, so it runs on every single click with either button. The
        /// three view entries switch which outline layer is drawn and which analysis item is
        /// enabled. A region entry zooms to that region. The Regionen parent matches no case and
        /// has no effect.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Every node built by PopulateTreeView has a MapTreeNode tag, so this cast holds for
            // each node in the tree.
            MapTreeNode typNodeTyp = (MapTreeNode)e.Node.Tag;
            switch (typNodeTyp.MapTreeNodeType)
            {

                // The Schweiz view disables both the Gemeinde and the Ortschaft analysis items.
                case MapTreeNodeTypes.Schweiz:
                    MapTreeNodeTyp = MapTreeNodeTypes.Schweiz;
                    SetupSCHWEIZVISIBLE();

                    SetContextactivation = contextactivation.AllOff;
                    setcontextMenuSetActivation();
                    break;
                case MapTreeNodeTypes.Gemeinde:
                    MapTreeNodeTyp = MapTreeNodeTypes.Gemeinde;
                    SetupGEMEINDEVISIBLE();
                    SetContextactivation = contextactivation.gemeindeOnPlzOff;
                    setcontextMenuSetActivation();
                    break;
                case MapTreeNodeTypes.Ortschaften:
                    MapTreeNodeTyp = MapTreeNodeTypes.Gemeinde;
                    SetupPLZVISIBLE();
                    SetContextactivation = contextactivation.gemeindeOffPlZOn;
                    setcontextMenuSetActivation();
                    break;
                // Choosing a region changes neither layer visibility nor the menu state.
                case MapTreeNodeTypes.EineRegion:
                    ZoomToRegion(typNodeTyp.regionGUID);
                    break;

            }
        }

        /// <summary>
        /// Finds the record whose GUID contains the given string, selects only that record and
        /// zooms the map to it. With no match, FirstOrDefault yields 0, so record 0 is selected
        /// instead.
        /// </summary>
        private void ZoomToRegion(string guid)
        {
            Console.WriteLine("ZU SUCHENDE GUID:" + guid + "//" + guid.Count().ToString());
            // Contains is a substring test. Any stored GUID containing the argument matches, and
            // the first one in list order wins.
            int recordID = (from result in RegionElements
                               where result.regionGuid.Contains(guid)
                               select result.recordIndex).FirstOrDefault();

            Console.WriteLine("REC ID VON REGION IST:" + recordID.ToString());

            // The other outline layers and REGION are cleared first, so that only the region is
            // selected when the map zooms to the selection.
            PLZ.ClearSelectedRecords();
            GEMEINDEN.ClearSelectedRecords();
            REGION.ClearSelectedRecords();
            REGION.SelectRecord(recordID, true);
            sfMap1.ZoomToSelection();
        }
        /// <summary>
        /// Maps SetContextactivation onto the Gemeinde and Ortschaft items. Region Analysieren is
        /// enabled only while at least one region is stored. Callers set the enum first, then call
        /// this method.
        /// </summary>
        private void setcontextMenuSetActivation()
        {
            switch (SetContextactivation)
            {
                case contextactivation.AllOff:
                    gemeindeAnalysierenToolStripMenuItem.Enabled = false;
                    ortschaftAnalysierenToolStripMenuItem.Enabled = false;
                    break;
                case contextactivation.gemeindeOffPlZOn:
                    gemeindeAnalysierenToolStripMenuItem.Enabled = false;
                    ortschaftAnalysierenToolStripMenuItem.Enabled = true;
                    break;
                case contextactivation.gemeindeOnPlzOff:
                    gemeindeAnalysierenToolStripMenuItem.Enabled = true;
                    ortschaftAnalysierenToolStripMenuItem.Enabled = false;
                    break;
                default:
                    break;
            }
            if (Analyze_RegionDB.Analyze_Regions.Count > 0)
            {
                regionAnalysierenToolStripMenuItem.Enabled = true;
            }
            else
            {
                regionAnalysierenToolStripMenuItem.Enabled = false;
            }
        }
        private void backgroundWorker1LoadInserat_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        /// <summary>
        /// Re-enables the tree and hides the loading indicator once the worker finishes.
        /// </summary>
        private void backgroundWorker1LoadInserat_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            treeView1.Enabled = true;
            toolStripLabelLADE.Text = "";
            toolStripButtonLade.Visible = false;
        }

        private void toolStripLabel1_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the five shapefiles from the MAPS folder under the start-up path. The AddShapeFile
        /// order sets the layer indexes used elsewhere, and SetupREGION adds the sixth layer last.
        /// The map ends up showing only the SCHWEIZ outline, fitted to its extent.
        /// </summary>
        private void InitializeAllShapes()
        {
            sfMap1.UseMercatorProjection = true;
            sfMap1.MapCoordinateReferenceSystem = CoordinateReferenceSystemFactory.Default.GetCRSById(4326);

            // Each file must exist at start-up. The paths are joined with a backslash.
            string PathGWR = System.Windows.Forms.Application.StartupPath + "\\MAPS\\GWR.shp";
            string PathPLZ = System.Windows.Forms.Application.StartupPath + "\\MAPS\\PLZ.shp";
            string PathSCHWEIZ = System.Windows.Forms.Application.StartupPath + "\\MAPS\\SCHWEIZ.shp";
            string PathGEMEINDEN = System.Windows.Forms.Application.StartupPath + "\\MAPS\\GEMEINDEN.shp";
            string PathBUILDING = System.Windows.Forms.Application.StartupPath + "\\MAPS\\BUILDING.shp";

            GWR = sfMap1.AddShapeFile(PathGWR, "GWR", "", false, true, true);
            PLZ = sfMap1.AddShapeFile(PathPLZ, "PLZ", "", false, true, true);
            SCHWEIZ = sfMap1.AddShapeFile(PathSCHWEIZ, "SCHWEIZ", "", false, true, true);
            GEMEINDEN = sfMap1.AddShapeFile(PathGEMEINDEN, "GEMEINDEN", "", false, true, true);
            BUILDING = sfMap1.AddShapeFile(PathBUILDING, "BUILDING", "", false, true, true);

            // Styling runs after all layers are added, because each setup reads its layer's dBase
            // field names or render settings.
            SetupGWR();
            SetupBUILDINGS();
            SetupORTSCHAFT();
            SetupGEMEINDE();
            SetupSCHWEIZ();
            SetupREGION();

            SetupSCHWEIZVISIBLE();
            sfMap1.FitToExtent(SCHWEIZ.Extent);
        }

        private void SetupGWR()
        {
            // Labels use the second dBase field and are drawn only from zoom 187000 up. The houses
            // themselves appear from zoom 10000 up (set below).
            GWR.RenderSettings.FieldName = GWR.RenderSettings.DbfReader.GetFieldNames()[1];
            GWR.RenderSettings.MinRenderLabelZoom = 187000;
            GWR.RenderSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);


            // Colours keyed by a record's H_UPD value: "T" light blue, "primary" blue, "secondary"
            // yellow. They are handed to HausTypeCustomRenderSettings together with the field
            // name.
            Dictionary<string, System.Drawing.Color> Gebaeudeart_GWR_LegendeColors = new Dictionary<string, System.Drawing.Color>();
            Gebaeudeart_GWR_LegendeColors.Add("T", System.Drawing.Color.FromArgb(65, 140, 240));  //INSERAT
            Gebaeudeart_GWR_LegendeColors.Add("primary", System.Drawing.Color.Blue);
            Gebaeudeart_GWR_LegendeColors.Add("secondary", System.Drawing.Color.Yellow);
            HausTypeCustomRenderSettings hauscustomrendertype = new HausTypeCustomRenderSettings(GWR.RenderSettings, "H_UPD", Gebaeudeart_GWR_LegendeColors);
            GWR.RenderSettings.CustomRenderSettings = hauscustomrendertype;


            GWR.RenderSettings.UseToolTip = true;
            GWR.RenderSettings.ToolTipFieldName = "H_ADRS";
            GWR.RenderSettings.MaxPixelPenWidth = 20;
            GWR.RenderSettings.MinZoomLevel = 10000;
            GWR.RenderSettings.IsSelectable = true;
        }

        private void SetupBUILDINGS()
        {
            // An alpha 30 outline and an alpha 10 fill (out of 255) keep building footprints
            // faint. They show from zoom 10000, like the houses, and cannot be picked.
            BUILDING.RenderSettings.FillInterior = true;
            BUILDING.RenderSettings.UseToolTip = false;
            BUILDING.RenderSettings.OutlineColor = Color.FromArgb(30, Color.White);

            BUILDING.RenderSettings.FillColor = Color.FromArgb(10, Color.White);

            BUILDING.RenderSettings.MinZoomLevel = 10000;
            BUILDING.RenderSettings.IsSelectable = false;
        }

        private void SetupORTSCHAFT()
        {
            // Labels come from dBase field index 4. Outlines are white without fill, and records
            // are not selectable.
            PLZ.RenderSettings.FieldName = PLZ.RenderSettings.DbfReader.GetFieldNames()[4];
            PLZ.RenderSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            PLZ.RenderSettings.FillInterior = false;
            PLZ.RenderSettings.OutlineColor = Color.White;
            PLZ.RenderSettings.IsSelectable = false;
        }

        private void SetupGEMEINDE()
        {
            // Labels come from dBase field index 15. Styling otherwise matches the PLZ layer.
            GEMEINDEN.RenderSettings.FieldName = GEMEINDEN.RenderSettings.DbfReader.GetFieldNames()[15];
            GEMEINDEN.RenderSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            GEMEINDEN.RenderSettings.FillInterior = false;
            GEMEINDEN.RenderSettings.OutlineColor = Color.White;
            GEMEINDEN.RenderSettings.IsSelectable = false;
        }

        private void SetupSCHWEIZ()
        {
            SCHWEIZ.RenderSettings.FieldName = "DAS ISCH D SCHWIIIHZ";
            SCHWEIZ.RenderSettings.ToolTipFieldName = SCHWEIZ.RenderSettings.FieldName;
            SCHWEIZ.RenderSettings.UseToolTip = false;
            SCHWEIZ.RenderSettings.FillInterior = false;
            SCHWEIZ.RenderSettings.OutlineColor = Color.White;
        }

        /// <summary>
        /// Public entry for the host to rebuild the region layer, tree and menu after it changed
        /// Analyze_RegionDB itself. It also raises OnEventRegionNeuAufbauen.
        /// </summary>
        public void OnEventInRegionNeuAufbau() 
        {
            NeuAufbauShapeFileRegion();
        }
        /// <summary>
        /// Builds the REGION layer in memory from Analyze_RegionDB.Analyze_Regions. Each stored
        /// region becomes a four-corner polygon with the attributes REG_NA (name) and GUID. The
        /// records are written through ShapeFileWriter into four memory streams, which the new
        /// ShapeFile then reads.
        /// </summary>
        private void SetupREGION()
        {
            DbfFieldDesc[] dbfitemsRegion = new DbfFieldDesc[2];
            dbfitemsRegion[0].FieldName = "REG_NA";
            dbfitemsRegion[0].FieldType = DbfFieldType.General;
            dbfitemsRegion[0].FieldLength = 100;

            dbfitemsRegion[1].FieldName = "GUID";
            dbfitemsRegion[1].FieldType = DbfFieldType.General;
            dbfitemsRegion[1].FieldLength = 100;

            System.IO.MemoryStream indextempStream = new System.IO.MemoryStream();
            System.IO.MemoryStream shapeStream = new System.IO.MemoryStream();
            System.IO.MemoryStream projectionStream = new System.IO.MemoryStream();
            System.IO.MemoryStream dataStream = new System.IO.MemoryStream();
            using (ShapeFileWriter writer = ShapeFileWriter.CreateWriter(indextempStream, shapeStream, projectionStream, dataStream, ShapeType.Polygon, dbfitemsRegion, sfMap1.MapCoordinateReferenceSystem.WKT))
            {
                foreach (Analyze_RegionElement item in Analyze_RegionDB.Analyze_Regions)
                {
                    PointD[] pts = new PointD[4];
                    string[] attrs_Region = new string[2];

                    // Point1 and Point2 are opposite corners, and the other two corners combine
                    // their X and Y values. For Point1 (7.0, 47.0) and Point2 (8.0, 46.5) the ring
                    // is (7,47), (8,47), (8,46.5), (7,46.5).
                    PointD pointLEFTTOP = new PointD(item.Point1.Point_X, item.Point1.Point_Y);
                    PointD pointRIGHTTOP = new PointD(item.Point2.Point_X, item.Point1.Point_Y);
                    PointD pointRIGHTBOTTOM = new PointD(item.Point2.Point_X, item.Point2.Point_Y);
                    PointD pointLEFTBOTTOM = new PointD(item.Point1.Point_X, item.Point2.Point_Y);

                    attrs_Region[0] = item.Analyze_RegionName;
                    attrs_Region[1] = item.Analyze_RegionGUI;

                    pts[0] = pointLEFTTOP;
                    pts[1] = pointRIGHTTOP;
                    pts[2] = pointRIGHTBOTTOM;
                    pts[3] = pointLEFTBOTTOM;

                    // The attribute order must stay REG_NA, GUID, since every region lookup reads
                    // the GUID from field 1.
                    writer.AddRecord(pts, 4, attrs_Region);
                }
            }
            // Built after the using block has closed the writer, so the streams hold every written
            // record.
            REGION = new ShapeFile(indextempStream, shapeStream, projectionStream, dataStream);
            REGION.RenderSettings.FieldName = "REG_NA";
            REGION.RenderSettings.FillInterior = false;
            REGION.RenderSettings.OutlineColor = Color.FromArgb(65, 140, 240);
            REGION.RenderSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            // Added as the last layer. After a rebuild it is appended again, which keeps it at
            // index 5 as long as no other layer is added later.
            sfMap1.AddShapeFile(REGION, true, true);
        }

        /// <summary>
        /// Shows only the SCHWEIZ outline by moving the PLZ and GEMEINDEN thresholds out of reach.
        /// </summary>
        private void SetupSCHWEIZVISIBLE()
        {
            PLZ.RenderSettings.MinZoomLevel = MinZoomLevelInvisible;
            GEMEINDEN.RenderSettings.MinZoomLevel = MinZoomLevelInvisible;
            SCHWEIZ.RenderSettings.MinZoomLevel = MinZoomLevelVisible;
            // Nudges ZoomLevel by 0.001 (for example 1.0 to 0.999) so the map redraws with the new
            // thresholds. The 0.01 guard keeps repeated nudges from taking the level to zero or
            // below.
            if (sfMap1.ZoomLevel > 0.01)
            {
                sfMap1.ZoomLevel = sfMap1.ZoomLevel - 0.001f;
            }
        }

        /// <summary>
        /// Shows only the GEMEINDEN outlines, nudging the zoom the same way.
        /// </summary>
        private void SetupGEMEINDEVISIBLE()
        {
            PLZ.RenderSettings.MinZoomLevel = MinZoomLevelInvisible;
            GEMEINDEN.RenderSettings.MinZoomLevel = MinZoomLevelVisible;
            SCHWEIZ.RenderSettings.MinZoomLevel = MinZoomLevelInvisible;
            if (sfMap1.ZoomLevel > 0.01)
            {
                sfMap1.ZoomLevel = sfMap1.ZoomLevel - 0.001f;
            }
        }

        /// <summary>
        /// Shows only the PLZ outlines, nudging the zoom the same way.
        /// </summary>
        private void SetupPLZVISIBLE()
        {
            PLZ.RenderSettings.MinZoomLevel = MinZoomLevelVisible;
            GEMEINDEN.RenderSettings.MinZoomLevel = MinZoomLevelInvisible;
            SCHWEIZ.RenderSettings.MinZoomLevel = MinZoomLevelInvisible;
            if (sfMap1.ZoomLevel > 0.01)
            {
                sfMap1.ZoomLevel = sfMap1.ZoomLevel - 0.001f;
            }
        }

        /// <summary>
        /// Draws extra content under the map layers only while drawMapInBackgroundLayer is set.
        /// DrawMap receives full opacity, 1.
        /// </summary>
        private void sfMap1_PaintBackground(object sender, PaintEventArgs e)
        {
            if (drawMapInBackgroundLayer)
            {
                DrawMap(e.Graphics, 1);
            }
        }

        private void DrawMap(Graphics g, float transparency)
        {
        }

        private void sfMap1_ZoomLevelChanged(object sender, EventArgs e)
        {

        }

        private void sfMap1_MapDoubleClick(object sender, SFMap.MapDoubleClickedEventArgs e)
        {

        }

        private void sfMap1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// A left click on the map feeds the region drawing steps. A middle click opens the house
        /// overview for the GWR record found at the click, with an 8 pixel tolerance.
        /// </summary>
        private void haus_Click(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    RegionZeichenRun();
                    break;
                case MouseButtons.Middle:
                    // Layer 0 is GWR. A negative index means no house lies near the click, so
                    // nothing opens.
                    int ShapeIndex = sfMap1.GetShapeIndexAtPixelCoord(0,e.Location,8);
                    if (ShapeIndex >= 0)
                    {

                        // GWR attributes are read by position: field 0 is the house id, field 1
                        // the address, field 2 the flag compared with "T".
                        string[] fieldValues = sfMap1[0].GetAttributeFieldValues(ShapeIndex);

                        // Convert.ToInt32 throws if the trimmed field 0 is not an integer.
                        int HausId = Convert.ToInt32(fieldValues[0].Trim());
                        string hausadresse = fieldValues[1].Trim();
                        string hatInserat = fieldValues[2].Trim();

                        Console.WriteLine("ZU ANALYSIERENDES HAUS:>" + HausId.ToString() + "<");
                        Console.WriteLine("HAS INSERATES: >" + hatInserat+"<");

                        // Only the exact trimmed value "T" passes true. Any other value passes
                        // false.
                        if (hatInserat == "T")
                        {
                            OpenImoCommander_MapHausUebersicht(HausId,hausadresse,true);
                        }
                        else
                        {
                            OpenImoCommander_MapHausUebersicht(HausId,hausadresse,false);
                        }
                    }
                    break;
                case MouseButtons.None:
                    break;
                case MouseButtons.XButton1:
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// Shows the house overview modally. Only when it closes with OK and
        /// HausSollAnalysiertWerden is set does it raise OnEventHausNachOben with the id and
        /// address. The using block disposes the dialog either way.
        /// </summary>
        private void OpenImoCommander_MapHausUebersicht(int hausId,string hausAdresse,bool hasInserates)
        {
            using (ImoCommander_MapHausUebersicht ImoCommander_MapHausUebersicht = new ImoCommander_MapHausUebersicht(hausId, hasInserates))
            {
                if (ImoCommander_MapHausUebersicht.ShowDialog() == DialogResult.OK)
                {
                    if (ImoCommander_MapHausUebersicht.HausSollAnalysiertWerden)
                    {
                        HausAuswahl hausAuswahl = new HausAuswahl();
                        hausAuswahl.IdHaus = hausId;
                        hausAuswahl.HausAdresse = hausAdresse;
                        EventHausAnalysierenFull eventHausAnalysierenFull = new EventHausAnalysierenFull
                        {
                            HausAuswahlEvent = hausAuswahl
                        };
                        OnEventHausNachOben(this, eventHausAnalysierenFull);
                    }
                }
            }
        }
        private void toolStripLabel5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies layer visibility for the last search kind: the other outline layer's selection
        /// is cleared and that layer is hidden. House searches leave the layers unchanged.
        /// </summary>
        private void SetSuchenVisabilitys()
        {
            switch (SetSuchenVisabilitysEnum)
            {
                case SuchenVisabilitys.GemeindeSuchen:
                    PLZ.ClearSelectedRecords();
                    SetupGEMEINDEVISIBLE();
                    break;
                case SuchenVisabilitys.OrtschaftSuchen:
                    GEMEINDEN.ClearSelectedRecords();
                    SetupPLZVISIBLE();
                    break;
                case SuchenVisabilitys.HausSuchen:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Lets the user pick an Ortschaft, switches to the PLZ view and enables Ortschaft
        /// Analysieren. It then selects the matching PLZ record and zooms to it. The local
        /// SearchRecPLZ hides the field of the same name. With no match, FirstOrDefault returns 0
        /// and record 0 is selected.
        /// </summary>
        private void ortschaftSuchen_Click(object sender, EventArgs e)
        {
            using (ImoCommander_AuswahlOrtschaft ImoCommander_AuswahlOrtschaft = new ImoCommander_AuswahlOrtschaft())
            {
                if (ImoCommander_AuswahlOrtschaft.ShowDialog() == DialogResult.OK)
                {
                    OrtschaftAuswahl ortschaftAuswahl = ImoCommander_AuswahlOrtschaft.Auswahl;
                    SetSuchenVisabilitysEnum = SuchenVisabilitys.OrtschaftSuchen;
                    SetSuchenVisabilitys();
                    SetContextactivation = contextactivation.gemeindeOffPlZOn;
                    setcontextMenuSetActivation();

                    int SearchRecPLZ = (from result in OrtschaftElements
                                        where result.ortschaftDBaseId == ortschaftAuswahl.OrtschaftDBaseId
                                        select result.recordIndex).FirstOrDefault();


                    // Every selection is cleared just before the new one, so only the found record
                    // drives the zoom.
                    ClearAllSelectedRecords();
                    PLZ.SelectRecord(SearchRecPLZ, true);
                    sfMap1.ZoomToSelection();
                }
            }
        }

        /// <summary>
        /// Same flow as ortschaftSuchen_Click for GEMEINDEN: switches to the Gemeinde view, enables
        /// Gemeinde Analysieren, and selects the record whose untrimmed field 0 equals the chosen
        /// id, or record 0 if none does.
        /// </summary>
        private void gemeindeSuchen_Click(object sender, EventArgs e)
        {
            using (ImoCommander_AuswahlGem ImoCommander_AuswahlGem = new ImoCommander_AuswahlGem())
            {
                if (ImoCommander_AuswahlGem.ShowDialog() == DialogResult.OK)
                {
                    GemeindeAuswahl gemeindeAuswahl = ImoCommander_AuswahlGem.Auswahl;
                    SetSuchenVisabilitysEnum = SuchenVisabilitys.GemeindeSuchen;
                    SetSuchenVisabilitys();
                    SetContextactivation = contextactivation.gemeindeOnPlzOff;
                    setcontextMenuSetActivation();

                    int SearchRecGEMEINDE = (from result in GemeindeElements
                                        where result.gemeindeDBaseId == gemeindeAuswahl.GemeindeDBaseId
                                        select result.recordIndex).FirstOrDefault();

         
                    ClearAllSelectedRecords();
                    GEMEINDEN.SelectRecord(SearchRecGEMEINDE, true);
                    sfMap1.ZoomToSelection();
                }
            }
        }

        /// <summary>
        /// House search changes neither layer visibility nor menu state. After the zoom to the
        /// record, ZoomLevel is forced to 100000. That is above the 10000 minimum of GWR and
        /// BUILDING, so both are drawn, and below the 187000 label threshold.
        /// </summary>
        private void hausSuchen_Click(object sender, EventArgs e)
        {
            using (ImoCommander_AuswahlHaus ImoCommander_AuswahlHaus = new ImoCommander_AuswahlHaus())
            {
                if (ImoCommander_AuswahlHaus.ShowDialog() == DialogResult.OK)
                {
                    HausAuswahl hausAuswahl = ImoCommander_AuswahlHaus.Auswahl;

                    int SearchRecGWR = (from result in HausElements
                                        where result.hausId == hausAuswahl.IdHaus
                                        select result.recordindex).FirstOrDefault();

                    ClearAllSelectedRecords();
                    GWR.SelectRecord(SearchRecGWR, true);
                    sfMap1.ZoomToSelection();
                    sfMap1.ZoomLevel = 100000;
                }
            }
        }

        /// <summary>
        /// Called before each search selection, so that ZoomToSelection sees only the new record.
        /// </summary>
        private void ClearAllSelectedRecords()
        {
            GWR.ClearSelectedRecords();
            REGION.ClearSelectedRecords();
            GEMEINDEN.ClearSelectedRecords();
            PLZ.ClearSelectedRecords();
        }

        /// <summary>
        /// Context-menu form of the middle click. It hit-tests GWR at mousepos, the last position
        /// from sfMap1_MouseMove, normally where the menu was opened.
        /// </summary>
        private void hausUebersichtAnzeigen_Click(object sender, EventArgs e)
        {
            int ShapeIndex = sfMap1.GetShapeIndexAtPixelCoord(0, mousepos, 8);
            if (ShapeIndex >= 0)
            {
                string[] fieldValues = sfMap1[0].GetAttributeFieldValues(ShapeIndex);

                int HausId = Convert.ToInt32(fieldValues[0].Trim());
                string hausadresse = fieldValues[1].Trim();
                string hatInserat = fieldValues[2].Trim();
                Console.WriteLine(hatInserat);
                if (hatInserat == "T")
                {
                    OpenImoCommander_MapHausUebersicht(HausId, hausadresse, true);
                }
                else
                {
                    OpenImoCommander_MapHausUebersicht(HausId, hausadresse, false);
                }
            }
        }

        /// <summary>
        /// Raises a house analysis only for records whose flag field is "T". Other houses and empty
        /// spots do nothing. Unlike the overview path, HausAdresse is left unset.
        /// </summary>
        private void hausAnalysieren_Click(object sender, EventArgs e)
        {
            int ShapeIndex = sfMap1.GetShapeIndexAtPixelCoord(0, mousepos, 8);

            if (ShapeIndex >= 0)
            {

                string[] fieldValues = sfMap1[0].GetAttributeFieldValues(ShapeIndex);
                string hatInserat = fieldValues[2].Trim();
                if (hatInserat == "T")
                {
                    Console.WriteLine(hatInserat);
                    int HausId = Convert.ToInt32(fieldValues[0].Trim());
                    HausAuswahl hausAuswahl = new HausAuswahl();
                    hausAuswahl.IdHaus = HausId;
                    EventHausAnalysierenFull eventHausAnalysierenFull = new EventHausAnalysierenFull
                    {
                        HausAuswahlEvent = hausAuswahl
                    };
                    OnEventHausNachOben(this, eventHausAnalysierenFull);
                }
            }
        }

        /// <summary>
        /// Hit-tests layer 3 (GEMEINDEN) at mousepos and raises a Gemeinde analysis with the
        /// record's trimmed field 0, marked by IdArt as a dBase id. The item is enabled only after
        /// the Gemeinde view or a Gemeinde search.
        /// </summary>
        private void gemeindeAnalysierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ShapeIndex = sfMap1.GetShapeIndexAtPixelCoord(3, mousepos, 8);
            if (ShapeIndex >= 0)
            {

                string[] fieldValues = sfMap1[3].GetAttributeFieldValues(ShapeIndex);
                string GemId = fieldValues[0].Trim();
                Console.WriteLine("FOLGENDER RECORD GEMEINDE WIRD GESUCHT: >" + fieldValues[0].Trim() + "<");

                GemeindeAuswahl gemeindeAuswahl = new GemeindeAuswahl();
                gemeindeAuswahl.GemeindeDBaseId = GemId;
                gemeindeAuswahl.IdArt = AuswahlNachIdOderDbase.dbaseId;
                EventGemeindeAnalysierenFull eventGemeindeAnalysierenFull = new EventGemeindeAnalysierenFull
                {
                    GemeindeAuswahlEvent = gemeindeAuswahl
                };
                OnEventGemeindeNachOben(this, eventGemeindeAnalysierenFull);
            }
        }

        /// <summary>
        /// Same as the Gemeinde handler but for layer 1 (PLZ). It is enabled only after the
        /// Ortschaften view or an Ortschaft search.
        /// </summary>
        private void ortschaftAnalysierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ShapeIndex = sfMap1.GetShapeIndexAtPixelCoord(1, mousepos, 8);
            if (ShapeIndex >= 0)
            {

                string[] fieldValues = sfMap1[1].GetAttributeFieldValues(ShapeIndex);
                string OrtId = fieldValues[0].Trim();
                Console.WriteLine("FOLGENDER RECORD ORTSCHAFT WIRD GESUCHT: >" + fieldValues[0].Trim() + "<");
                OrtschaftAuswahl ortschaftAuswahl = new OrtschaftAuswahl();
                ortschaftAuswahl.OrtschaftDBaseId = OrtId;
                ortschaftAuswahl.IdArt = AuswahlNachIdOderDbase.dbaseId;
                EventOrtschaftAnalysierenFull EventOrtschaftAnalysierenFull = new EventOrtschaftAnalysierenFull
                {
                    OrtschaftAuswahlEvent = ortschaftAuswahl
                };
                OnEventOrtschaftNachOben(this, EventOrtschaftAnalysierenFull);
            }
        }
        
        /// <summary>
        /// Keeps mousepos current. Every context-menu and drawing step relies on it instead of its
        /// own event coordinates.
        /// </summary>
        private void sfMap1_MouseMove(object sender, MouseEventArgs e)
        {
            mousepos = e.Location;
        }

        /// <summary>
        /// Creates a region from the visible map area. Pixel (0,0) gives the top-left corner and
        /// (Width, Height) the bottom-right, both converted to map coordinates; for an 800 x 600
        /// client area the pixels are (0,0) and (800,600).
        /// </summary>
        private void regionbildschirmausschnittFestlegenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Console.WriteLine(sfMap1.DisplayRectangle);
            Console.WriteLine(sfMap1.ClientRectangle);

            Rectangle clientRectangle = sfMap1.ClientRectangle;
            ErsterClick = sfMap1.PixelCoordToGisPoint(0, 0);
            ZweiterClick = sfMap1.PixelCoordToGisPoint(clientRectangle.Width, clientRectangle.Height);


            AddRegion();
        }

        private void sfMap1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Outlines each stored region in white, 2 pixels wide, by converting both corners to
        /// pixels. Corners at pixels (100,50) and (300,200) give a 200 x 150 rectangle at (100,50).
        /// </summary>
        private void DrawRegions(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            foreach (Analyze_RegionElement item in Analyze_RegionDB.Analyze_Regions)
            {
                Point pixel1 = sfMap1.GisPointToPixelCoord(item.Point1.Point_X, item.Point1.Point_Y);
                Point pixel2 = sfMap1.GisPointToPixelCoord(item.Point2.Point_X, item.Point2.Point_Y);

                using (var PenRechteck = new Pen(Color.White, 2))
                {
                    g.DrawRectangle(PenRechteck, pixel1.X, pixel1.Y, pixel2.X - pixel1.X, pixel2.Y - pixel1.Y);
                }
            }
        }

        /// <summary>
        /// Arms drawing mode. The next two left clicks on the map give the corners.
        /// </summary>
        private void regionzeichnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            regionZeichnenModus = RegionzeichnenStatus.ersterClick;
        }

        /// <summary>
        /// Advances region drawing on each left click. The first click stores ErsterClick from
        /// mousepos. The second stores ZweiterClick, turns the mode off and opens the region dialog
        /// through AddRegion. In modeOff a click only logs the position.
        /// </summary>
        private void RegionZeichenRun()
        {
            switch (regionZeichnenModus)
            {
                case RegionzeichnenStatus.modeOff:
                    Console.WriteLine(mousepos);
                    break;
                case RegionzeichnenStatus.ersterClick:
                    regionZeichnenModus = RegionzeichnenStatus.zweiterClick;
                    ErsterClick = sfMap1.PixelCoordToGisPoint(mousepos);
                    break;
                case RegionzeichnenStatus.zweiterClick:
                    ZweiterClick = sfMap1.PixelCoordToGisPoint(mousepos);
                    // The mode goes back to off before the dialog opens, so the next click starts
                    // no drawing even if the dialog is cancelled.
                    regionZeichnenModus = RegionzeichnenStatus.modeOff;
                    AddRegion();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the region dialog in NeueRegion mode with the two stored corners. On OK without
        /// DeleteThat, a new Analyze_RegionElement is appended to Analyze_RegionDB.Analyze_Regions
        /// and the region layer is rebuilt. Cancel or a delete stores nothing.
        /// </summary>
        private void AddRegion()
        {
            Analyze_PointD analyze_ErsterClick = new Analyze_PointD() { Point_X = ErsterClick.X, Point_Y = ErsterClick.Y };
            Analyze_PointD analyze_ZweiterClick = new Analyze_PointD() { Point_X = ZweiterClick.X, Point_Y = ZweiterClick.Y };
            RegionAuswahl regionerfasser = new RegionAuswahl()
            {
                Point1 = analyze_ErsterClick,
                Point2 = analyze_ZweiterClick
            };
            Console.WriteLine("POINT1: X>" + analyze_ErsterClick.Point_X.ToString() + "< Y:>" + analyze_ErsterClick.Point_Y.ToString() + "<");
            Console.WriteLine("POINT2: X>" + analyze_ZweiterClick.Point_X.ToString() + "< Y:>" + analyze_ZweiterClick.Point_Y.ToString() + "<");
            ModusRegion modusRegionEnu = ModusRegion.NeueRegion;
            using (ImoCommander_RegionContext ImoCommander_RegionContext = new ImoCommander_RegionContext(regionerfasser, modusRegionEnu))
            {
                if (ImoCommander_RegionContext.ShowDialog() == DialogResult.OK)
                {
                    if (ImoCommander_RegionContext.DeleteThat == false)
                    {

                        regionerfasser = ImoCommander_RegionContext.RegionAuswahl;

                        Analyze_RegionElement analyze_RegionElement = new Analyze_RegionElement();
                        // The corners come from the stored clicks. Only the name and description
                        // are taken from the dialog's returned selection.
                        analyze_RegionElement.CreateNew(analyze_ErsterClick, analyze_ZweiterClick, regionerfasser.RegionName, regionerfasser.RegionDesc);

                        Analyze_RegionDB.Analyze_Regions.Add(analyze_RegionElement);

                        NeuAufbauShapeFileRegion();
                    }
                }
            }
        }

        private void regionToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hit-tests layer 5 (REGION) at mousepos and raises OnEventRegionNachOben with the
        /// record's trimmed GUID. The item is enabled only while regions exist.
        /// </summary>
        private void regionAnalysierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ShapeIndex = sfMap1.GetShapeIndexAtPixelCoord(5, mousepos, 8);
            if (ShapeIndex >= 0)
            {

                string[] fieldValues = sfMap1[5].GetAttributeFieldValues(ShapeIndex);
                // Field 1 is the GUID written by SetupREGION.
                string RegionGuid = fieldValues[1].Trim();
                Console.WriteLine("FOLGENDER RECORD WIRD GESUCHT: >" + RegionGuid + "<");

                RegionAuswahl regionAuswahl = new RegionAuswahl();
                regionAuswahl.RegionGuid = RegionGuid;
                EventRegionAnalysierenFull eventRegionAnalysierenFull = new EventRegionAnalysierenFull
                {
                    RegionAuswahlEvent = regionAuswahl
                };
                OnEventRegionNachOben(this, eventRegionAnalysierenFull);
            }
        }

        /// <summary>
        /// Loads the clicked region by GUID through Analyze_RegionController and opens the dialog
        /// in RegionAnpassen mode. On OK it deletes or updates the region through the controller,
        /// and in both cases rebuilds the region layer. Cancel changes nothing.
        /// </summary>
        private void regionBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ShapeIndex = sfMap1.GetShapeIndexAtPixelCoord(5, mousepos, 8);

            if (ShapeIndex >= 0)
            {

                string[] fieldValues = sfMap1[5].GetAttributeFieldValues(ShapeIndex);


                string RegionGuid = fieldValues[1].Trim();
                Console.WriteLine("FOLGENDER RECORD WIRD GESUCHT: >" + RegionGuid + "<");

                RegionAuswahl regionAuswahl = Analyze_RegionController.RetriveInfosOfRegion(RegionGuid);

                ModusRegion modusRegionEnu = ModusRegion.RegionAnpassen;
                using (ImoCommander_RegionContext ImoCommander_RegionContext = new ImoCommander_RegionContext(regionAuswahl, modusRegionEnu))
                {
                    if (ImoCommander_RegionContext.ShowDialog() == DialogResult.OK)
                    {


                        if (ImoCommander_RegionContext.DeleteThat)
                        {
                            Analyze_RegionController.DeleteRegion(ImoCommander_RegionContext.RegionAuswahl);
                            NeuAufbauShapeFileRegion();
                        }
                        else
                        {
                            Analyze_RegionController.UpdateRegion(ImoCommander_RegionContext.RegionAuswahl);
                            NeuAufbauShapeFileRegion();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The order matters. The old layer is removed before SetupREGION adds the new one. The
        /// tree and the Region Analysieren state then follow the new region count. The GUID list is
        /// rebuilt only once REGION holds the new records, and the host is notified last.
        /// </summary>
        private void NeuAufbauShapeFileRegion()
        {
            sfMap1.RemoveShapeFile(REGION);
            SetupREGION();
            PopulateTreeView();
            setcontextMenuSetActivation();
            ReSetupShapeFileDatabaseRegion();

            //on event nach oben triggern

            EventArgs e = new EventArgs();
            OnEventRegionNeuAufbauen(this, e);
        }
    }
}
