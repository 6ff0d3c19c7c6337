// Stand-in for the map control of the EGIS map library. A plain renderer: it holds the layers, a
// zoom level (pixels per map unit) and a centre, converts between pixels and map coordinates
// linearly, finds the record under a pixel, and draws the layers simply (outlines, fills, points,
// labels and the selection), honouring each layer's minimum zoom and colours. The mouse wheel
// zooms and dragging pans.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EGIS.Projections;
using EGIS.ShapeFileLib;

namespace EGIS.Controls
{
    /// <summary>
    /// Only panning exists here, and the map's mouse handlers act on nothing else; the library's
    /// enum also offers selection and zoom-box modes.
    /// </summary>
    public enum PanSelectMode
    {
        Pan
    }

    public class SFMap : UserControl
    {
        private readonly List<ShapeFile> layers = new List<ShapeFile>();
        private double zoomLevel = 1;
        private Point? dragFrom;
        private bool dragged;
        private RectangleF? fitExtent;

        public SFMap()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public class MapDoubleClickedEventArgs : EventArgs
        {
            public MapDoubleClickedEventArgs(PointD gisLocation) => GisLocation = gisLocation;

            public PointD GisLocation { get; }
        }

        public event EventHandler<EventArgs> ZoomLevelChanged;
        public event EventHandler<PaintEventArgs> PaintMapBackground;
        public event EventHandler<MapDoubleClickedEventArgs> MapDoubleClick;

        /// <summary>
        /// MapCoordinateReferenceSystem and UseMercatorProjection are only stored: this stub draws
        /// every layer in its own coordinates, while the library's map projects the layers for
        /// display according to these settings.
        /// </summary>
        public ICRS MapCoordinateReferenceSystem { get; set; }
        public bool UseMercatorProjection { get; set; }
        public PointD CentrePoint2D { get; set; }
        public Cursor DefaultMapCursor { get; set; }
        public Cursor DefaultSelectionCursor { get; set; }
        public Color MapBackColor { get; set; } = Color.White;
        public PanSelectMode PanSelectMode { get; set; }
        /// <summary>
        /// Stored only: painting here never changes its smoothing, while the library's map uses the
        /// render quality to choose how smoothly it draws.
        /// </summary>
        public RenderQuality RenderQuality { get; set; }
        public bool UseMemoryStreams { get; set; }
        public bool ZoomToSelectedExtentWhenCtrlKeydown { get; set; }

        /// <summary>Pixels per map unit.</summary>
        public double ZoomLevel
        {
            get => zoomLevel;
            set
            {
                fitExtent = null;
                Zoom(value);
            }
        }

        public ShapeFile this[int index] => layers[index];

        /// <summary>Loads a shapefile and adds it as the top layer.</summary>
        public ShapeFile AddShapeFile(string path, string name, string labelFieldName, bool fitMapToLayerExtent, bool isSelectable, bool useMemoryStreams)
        {
            var shapeFile = new ShapeFile(path) { Name = name };
            if (!string.IsNullOrEmpty(labelFieldName)) shapeFile.RenderSettings.FieldName = labelFieldName;
            AddShapeFile(shapeFile, isSelectable, useMemoryStreams);
            if (fitMapToLayerExtent) FitToExtent(shapeFile.Extent);
            return shapeFile;
        }

        /// <summary>Adds a layer on top; every layer is held in memory.</summary>
        public void AddShapeFile(ShapeFile shapeFile, bool isSelectable, bool useMemoryStreams)
        {
            shapeFile.RenderSettings.IsSelectable = isSelectable;
            layers.Add(shapeFile);
            Invalidate();
        }

        public void RemoveShapeFile(ShapeFile shapeFile)
        {
            layers.Remove(shapeFile);
            Invalidate();
        }

        /// <summary>Shows the whole extent, and keeps showing it when the map is resized until the zoom changes.</summary>
        public void FitToExtent(RectangleF extent)
        {
            CentrePoint2D = new PointD(extent.X + extent.Width / 2.0, extent.Y + extent.Height / 2.0);
            if (extent.Width > 0 || extent.Height > 0)
                Zoom(0.95 * Math.Min(ClientSize.Width / Math.Max(extent.Width, 1e-9), ClientSize.Height / Math.Max(extent.Height, 1e-9)));
            fitExtent = extent;
            Invalidate();
        }

        /// <summary>Fits the map to the selected records of all layers; a single point is centred.</summary>
        public void ZoomToSelection()
        {
            var points = layers.SelectMany(l => l.SelectedRecordIndices.Where(i => i >= 0 && i < l.Records.Count).SelectMany(i => l.Records[i])).SelectMany(p => p).ToList();
            if (points.Count > 0) FitToExtent(ShapeFile.Bounds(points));
        }

        public PointD PixelCoordToGisPoint(int x, int y)
        {
            return new PointD(CentrePoint2D.X + (x - ClientSize.Width / 2.0) / ZoomLevel, CentrePoint2D.Y - (y - ClientSize.Height / 2.0) / ZoomLevel);
        }

        public PointD PixelCoordToGisPoint(Point pt) => PixelCoordToGisPoint(pt.X, pt.Y);

        public Point GisPointToPixelCoord(double x, double y)
        {
            PointF p = ToPixel(new PointD(x, y));
            return new Point((int)Math.Round(p.X), (int)Math.Round(p.Y));
        }

        /// <summary>
        /// The record of a layer at a pixel: the nearest point within pixelDelta pixels, or the first
        /// polygon that holds the pixel; -1 when there is none.
        /// </summary>
        public int GetShapeIndexAtPixelCoord(int layerIndex, Point pt, int pixelDelta)
        {
            ShapeFile layer = layers[layerIndex];
            PointD gis = PixelCoordToGisPoint(pt);
            int best = -1;
            double bestDistance = pixelDelta;
            for (int i = 0; i < layer.Records.Count; i++)
            {
                PointD[][] parts = layer.Records[i];
                if (IsPoint(parts))
                {
                    PointF p = ToPixel(parts[0][0]);
                    double distance = Math.Sqrt(Math.Pow(p.X - pt.X, 2) + Math.Pow(p.Y - pt.Y, 2));
                    if (distance <= bestDistance)
                    {
                        best = i;
                        bestDistance = distance;
                    }
                }
                else if (parts.Any(ring => Contains(ring, gis)))
                {
                    return i;
                }
            }
            return best;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(MapBackColor);
            PaintMapBackground?.Invoke(this, e);
            foreach (ShapeFile layer in layers.Where(l => ZoomLevel >= l.RenderSettings.MinZoomLevel))
            {
                RenderSettings settings = layer.RenderSettings;
                var selected = new HashSet<int>(layer.SelectedRecordIndices);
                int labelField = Array.IndexOf(settings.DbfReader.GetFieldNames(), settings.FieldName);
                bool labels = labelField >= 0 && ZoomLevel >= settings.MinRenderLabelZoom;
                for (int i = 0; i < layer.Records.Count; i++)
                {
                    PointD[][] parts = layer.Records[i];
                    if (parts.Length == 0) continue;
                    Color fill = settings.CustomRenderSettings?.GetRecordFillColor(i) ?? settings.FillColor;
                    PointF[][] rings = parts.Select(ring => ring.Select(ToPixel).ToArray()).ToArray();
                    RectangleF box = Bounds(rings);
                    if (!box.IntersectsWith(new RectangleF(-50, -50, Width + 100, Height + 100))) continue;
                    if (IsPoint(parts))
                    {
                        using (var brush = new SolidBrush(fill)) g.FillRectangle(brush, box.X - 3, box.Y - 3, 7, 7);
                        if (selected.Contains(i)) using (var pen = new Pen(Color.Yellow, 2)) g.DrawRectangle(pen, box.X - 6, box.Y - 6, 13, 13);
                    }
                    else
                    {
                        foreach (PointF[] ring in rings.Where(r => r.Length > 2))
                        {
                            if (settings.FillInterior) using (var brush = new SolidBrush(fill)) g.FillPolygon(brush, ring);
                            if (selected.Contains(i)) using (var brush = new SolidBrush(Color.FromArgb(90, Color.Yellow))) g.FillPolygon(brush, ring);
                            using (var pen = new Pen(selected.Contains(i) ? Color.Yellow : settings.OutlineColor, selected.Contains(i) ? 2 : 1)) g.DrawPolygon(pen, ring);
                        }
                    }
                    if (labels)
                        using (var text = new SolidBrush(ForeColor))
                            g.DrawString(layer.GetAttributeFieldValues(i)[labelField], settings.Font ?? Font, text, box.X + box.Width / 2 + 4, box.Y + box.Height / 2 - 6);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left && PanSelectMode == PanSelectMode.Pan) dragFrom = e.Location;
            dragged = false;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragFrom.HasValue && (dragged || Math.Abs(e.X - dragFrom.Value.X) + Math.Abs(e.Y - dragFrom.Value.Y) > 3))
            {
                PointD from = PixelCoordToGisPoint(dragFrom.Value), to = PixelCoordToGisPoint(e.Location);
                CentrePoint2D = new PointD(CentrePoint2D.X + from.X - to.X, CentrePoint2D.Y + from.Y - to.Y);
                fitExtent = null;
                dragFrom = e.Location;
                dragged = true;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragFrom = null;
            base.OnMouseUp(e);
        }

        /// <summary>Zooms in or out by half, keeping the map point under the pointer in place.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            PointD before = PixelCoordToGisPoint(e.Location);
            ZoomLevel = e.Delta > 0 ? ZoomLevel * 1.5 : ZoomLevel / 1.5;
            PointD after = PixelCoordToGisPoint(e.Location);
            CentrePoint2D = new PointD(CentrePoint2D.X + before.X - after.X, CentrePoint2D.Y + before.Y - after.Y);
            Invalidate();
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            MapDoubleClick?.Invoke(this, new MapDoubleClickedEventArgs(PixelCoordToGisPoint(e.Location)));
            base.OnMouseDoubleClick(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (fitExtent.HasValue) FitToExtent(fitExtent.Value);
        }

        private void Zoom(double value)
        {
            if (value <= 0 || value == zoomLevel) return;
            zoomLevel = value;
            Invalidate();
            ZoomLevelChanged?.Invoke(this, EventArgs.Empty);
        }

        private PointF ToPixel(PointD p)
        {
            return new PointF((float)(ClientSize.Width / 2.0 + (p.X - CentrePoint2D.X) * ZoomLevel), (float)(ClientSize.Height / 2.0 - (p.Y - CentrePoint2D.Y) * ZoomLevel));
        }

        private static bool IsPoint(PointD[][] parts) => parts.Length == 1 && parts[0].Length == 1;

        private static RectangleF Bounds(PointF[][] rings)
        {
            var all = rings.SelectMany(r => r).ToList();
            float x = all.Min(p => p.X), y = all.Min(p => p.Y);
            return new RectangleF(x, y, all.Max(p => p.X) - x, all.Max(p => p.Y) - y);
        }

        /// <summary>Even-odd test of a map point against one ring.</summary>
        private static bool Contains(PointD[] ring, PointD p)
        {
            bool inside = false;
            for (int i = 0, j = ring.Length - 1; i < ring.Length; j = i++)
            {
                if ((ring[i].Y > p.Y) != (ring[j].Y > p.Y) && p.X < (ring[j].X - ring[i].X) * (p.Y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X)
                    inside = !inside;
            }
            return inside;
        }
    }
}
