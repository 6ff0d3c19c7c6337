// Stand-in for the shapefile part of the EGIS map library: reads ESRI shapefiles (.shp, .shx and
// .dbf; point and polygon records) from files or streams, keeps the selection of records and the
// render settings of a layer, and writes polygon shapefiles to streams.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace EGIS.ShapeFileLib
{
    [Serializable]
    public struct PointD
    {
        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>
    /// Only these three types are defined, and ReadShape reads points and polygons alone, so any
    /// other record type becomes a record with no parts; the library also defines and reads other
    /// types such as polylines.
    /// </summary>
    public enum ShapeType
    {
        NullShape = 0,
        Point = 1,
        Polygon = 5
    }

    /// <summary>
    /// Only Auto is defined here; the library's enum also has other quality levels.
    /// </summary>
    public enum RenderQuality
    {
        Auto
    }

    /// <summary>Field types of a dBASE table; written as their type letter.</summary>
    public enum DbfFieldType
    {
        General = 'G'
    }

    public struct DbfFieldDesc
    {
        public string FieldName;
        public DbfFieldType FieldType;
        public int FieldLength;
    }

    /// <summary>Colours the records of a layer one by one.</summary>
    public interface ICustomRenderSettings
    {
        Color GetRecordFillColor(int recordNumber);
    }

    /// <summary>The attribute table (.dbf) of a shapefile, read into memory.</summary>
    public class DbfReader
    {
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly string[] names;
        private readonly List<string[]> records = new List<string[]>();

        internal DbfReader(Stream stream)
        {
            var reader = new BinaryReader(stream);
            stream.Position = 4;
            int count = reader.ReadInt32();
            int headerLength = reader.ReadInt16();
            reader.ReadInt16();
            var fields = new List<KeyValuePair<string, int>>();
            for (stream.Position = 32; stream.Position + 32 <= headerLength; )
            {
                byte[] descriptor = reader.ReadBytes(32);
                if (descriptor[0] == 0x0D) break;
                fields.Add(new KeyValuePair<string, int>(Latin1.GetString(descriptor, 0, 11).TrimEnd('\0', ' '), descriptor[16]));
            }
            names = fields.Select(f => f.Key).ToArray();
            stream.Position = headerLength;
            for (int r = 0; r < count; r++)
            {
                reader.ReadByte();
                records.Add(fields.Select(f => Latin1.GetString(reader.ReadBytes(f.Value)).TrimEnd(' ', '\0')).ToArray());
            }
        }

        public string[] GetFieldNames() => (string[])names.Clone();

        /// <summary>The values of one record, with their padding removed.</summary>
        public string[] GetFields(int recordNumber) => (string[])records[recordNumber].Clone();
    }

    public class RenderSettings
    {
        internal RenderSettings(DbfReader dbfReader) => DbfReader = dbfReader;

        public DbfReader DbfReader { get; }
        public string FieldName { get; set; }
        public Font Font { get; set; }
        public float MinRenderLabelZoom { get; set; } = -1;
        public float MinZoomLevel { get; set; } = -1;
        public ICustomRenderSettings CustomRenderSettings { get; set; }
        /// <summary>
        /// UseToolTip, ToolTipFieldName and MaxPixelPenWidth are only stored: this stub's map shows
        /// no tooltips and always draws outlines 1 or 2 pixels wide, while the library's map uses
        /// these settings for its tooltips and pen widths.
        /// </summary>
        public bool UseToolTip { get; set; }
        public string ToolTipFieldName { get; set; }
        public int MaxPixelPenWidth { get; set; }
        public bool IsSelectable { get; set; }
        public bool FillInterior { get; set; } = true;
        public Color OutlineColor { get; set; } = Color.Black;
        public Color FillColor { get; set; } = Color.Gray;
    }

    public class ShapeFileEnumerator
    {
        private readonly int count;

        internal ShapeFileEnumerator(int count) => this.count = count;

        public int CurrentShapeIndex { get; private set; } = -1;

        public bool MoveNext() => ++CurrentShapeIndex < count;
    }

    /// <summary>
    /// One layer: its records (a point or the rings of a polygon each), their attributes, its
    /// extent, the selected records and the render settings.
    /// </summary>
    public class ShapeFile
    {
        private readonly HashSet<int> selected = new HashSet<int>();

        public ShapeFile(string path)
            : this(File.OpenRead(Path.ChangeExtension(path, ".shx")), File.OpenRead(path), null, File.OpenRead(Path.ChangeExtension(path, ".dbf")))
        {
            Name = Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Reads a shapefile from its index, shape and attribute streams; the projection stream
        /// may be null, as the map works in one system only.
        /// </summary>
        public ShapeFile(Stream shxStream, Stream shpStream, Stream prjStream, Stream dbfStream)
        {
            var shp = new BinaryReader(shpStream);
            var shx = new BinaryReader(shxStream);
            shxStream.Position = 100;
            while (shxStream.Position + 8 <= shxStream.Length)
            {
                shpStream.Position = BigEndian(shx) * 2L + 8;
                BigEndian(shx);
                Records.Add(ReadShape(shp));
            }
            RenderSettings = new RenderSettings(new DbfReader(dbfStream));
            var all = Records.SelectMany(r => r).SelectMany(p => p).ToList();
            if (all.Count > 0) Extent = Bounds(all);
            foreach (Stream stream in new[] { shxStream, shpStream, dbfStream }) if (stream is FileStream) stream.Dispose();
        }

        public string Name { get; set; }

        public RenderSettings RenderSettings { get; }

        public RectangleF Extent { get; }

        /// <summary>Each record as its parts; a point record is one part of one point.</summary>
        internal List<PointD[][]> Records { get; } = new List<PointD[][]>();

        public IEnumerable<int> SelectedRecordIndices => selected.OrderBy(i => i);

        /// <summary>The smallest rectangle that holds all the points; there must be one at least.</summary>
        internal static RectangleF Bounds(IList<PointD> points)
        {
            double minX = points.Min(p => p.X), minY = points.Min(p => p.Y);
            return new RectangleF((float)minX, (float)minY, (float)(points.Max(p => p.X) - minX), (float)(points.Max(p => p.Y) - minY));
        }

        public ShapeFileEnumerator GetShapeFileEnumerator() => new ShapeFileEnumerator(Records.Count);

        public string[] GetAttributeFieldValues(int recordNumber) => RenderSettings.DbfReader.GetFields(recordNumber);

        public void SelectRecord(int recordNumber, bool isSelected)
        {
            if (isSelected) selected.Add(recordNumber); else selected.Remove(recordNumber);
        }

        public void ClearSelectedRecords() => selected.Clear();

        private static int BigEndian(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(4);
            return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
        }

        private PointD[][] ReadShape(BinaryReader reader)
        {
            var type = (ShapeType)reader.ReadInt32();
            if (type == ShapeType.Point) return new[] { new[] { new PointD(reader.ReadDouble(), reader.ReadDouble()) } };
            if (type != ShapeType.Polygon) return new PointD[0][];
            reader.ReadBytes(32);
            int partCount = reader.ReadInt32(), pointCount = reader.ReadInt32();
            int[] starts = Enumerable.Range(0, partCount).Select(i => reader.ReadInt32()).Concat(new[] { pointCount }).ToArray();
            PointD[] points = Enumerable.Range(0, pointCount).Select(i => new PointD(reader.ReadDouble(), reader.ReadDouble())).ToArray();
            return Enumerable.Range(0, partCount).Select(i => points.Skip(starts[i]).Take(starts[i + 1] - starts[i]).ToArray()).ToArray();
        }
    }

    /// <summary>
    /// Writes polygon records with their attributes into the index, shape, projection and attribute
    /// streams when it is disposed; the streams stay open for reading.
    /// </summary>
    public class ShapeFileWriter : IDisposable
    {
        private readonly Stream shxStream, shpStream, prjStream, dbfStream;
        private readonly ShapeType shapeType;
        private readonly DbfFieldDesc[] fields;
        private readonly string wkt;
        private readonly List<KeyValuePair<PointD[], string[]>> records = new List<KeyValuePair<PointD[], string[]>>();

        private ShapeFileWriter(Stream shxStream, Stream shpStream, Stream prjStream, Stream dbfStream, ShapeType shapeType, DbfFieldDesc[] fields, string wkt)
        {
            this.shxStream = shxStream;
            this.shpStream = shpStream;
            this.prjStream = prjStream;
            this.dbfStream = dbfStream;
            this.shapeType = shapeType;
            this.fields = fields;
            this.wkt = wkt;
        }

        /// <summary>
        /// Any type other than Polygon throws here, while the library's writer also writes other
        /// shape types such as points and polylines.
        /// </summary>
        public static ShapeFileWriter CreateWriter(Stream shxStream, Stream shpStream, Stream prjStream, Stream dbfStream, ShapeType shapeType, DbfFieldDesc[] fields, string wkt)
        {
            if (shapeType != ShapeType.Polygon) throw new NotSupportedException("Only polygon shapefiles are written.");
            return new ShapeFileWriter(shxStream, shpStream, prjStream, dbfStream, shapeType, fields, wkt);
        }

        /// <summary>Adds one polygon of the first numPoints points; the ring is closed on writing.</summary>
        public void AddRecord(PointD[] points, int numPoints, string[] fieldData)
        {
            var ring = points.Take(numPoints).ToList();
            if (ring.Count > 0 && (ring[0].X != ring[ring.Count - 1].X || ring[0].Y != ring[ring.Count - 1].Y)) ring.Add(ring[0]);
            records.Add(new KeyValuePair<PointD[], string[]>(ring.ToArray(), fieldData));
        }

        public void Dispose()
        {
            var contents = records.Select(r => Polygon(r.Key)).ToList();
            var all = records.SelectMany(r => r.Key).DefaultIfEmpty().ToList();
            double[] box = { all.Min(p => p.X), all.Min(p => p.Y), all.Max(p => p.X), all.Max(p => p.Y) };
            int shpWords = 50 + contents.Sum(c => 4 + c.Length / 2);
            var shp = new BinaryWriter(shpStream);
            var shx = new BinaryWriter(shxStream);
            Header(shp, shpWords, box);
            Header(shx, 50 + 4 * contents.Count, box);
            int offset = 50;
            for (int i = 0; i < contents.Count; i++)
            {
                BigEndian(shp, i + 1);
                BigEndian(shp, contents[i].Length / 2);
                shp.Write(contents[i]);
                BigEndian(shx, offset);
                BigEndian(shx, contents[i].Length / 2);
                offset += 4 + contents[i].Length / 2;
            }
            byte[] prj = Encoding.ASCII.GetBytes(wkt ?? "");
            prjStream?.Write(prj, 0, prj.Length);
            WriteDbf(new BinaryWriter(dbfStream));
            foreach (BinaryWriter writer in new[] { shp, shx }) writer.Flush();
        }

        private byte[] Polygon(PointD[] ring)
        {
            var content = new MemoryStream();
            var w = new BinaryWriter(content);
            w.Write((int)shapeType);
            foreach (double v in new[] { ring.Min(p => p.X), ring.Min(p => p.Y), ring.Max(p => p.X), ring.Max(p => p.Y) }) w.Write(v);
            w.Write(1);
            w.Write(ring.Length);
            w.Write(0);
            foreach (PointD p in ring)
            {
                w.Write(p.X);
                w.Write(p.Y);
            }
            return content.ToArray();
        }

        private void Header(BinaryWriter w, int lengthInWords, double[] box)
        {
            BigEndian(w, 9994);
            for (int i = 0; i < 5; i++) BigEndian(w, 0);
            BigEndian(w, lengthInWords);
            w.Write(1000);
            w.Write((int)shapeType);
            foreach (double v in box) w.Write(v);
            for (int i = 0; i < 4; i++) w.Write(0.0);
        }

        private void WriteDbf(BinaryWriter w)
        {
            DateTime today = DateTime.Today;
            int recordLength = 1 + fields.Sum(f => f.FieldLength);
            w.Write((byte)3);
            w.Write(new[] { (byte)(today.Year - 1900), (byte)today.Month, (byte)today.Day });
            w.Write(records.Count);
            w.Write((short)(32 + 32 * fields.Length + 1));
            w.Write((short)recordLength);
            w.Write(new byte[20]);
            foreach (DbfFieldDesc field in fields)
            {
                w.Write(DbfReader.Latin1.GetBytes(field.FieldName.PadRight(11, '\0').Substring(0, 11)));
                w.Write((byte)field.FieldType);
                w.Write(new byte[4]);
                w.Write((byte)field.FieldLength);
                w.Write(new byte[15]);
            }
            w.Write((byte)0x0D);
            foreach (var record in records)
            {
                w.Write((byte)' ');
                for (int i = 0; i < fields.Length; i++)
                {
                    string value = (i < record.Value.Length ? record.Value[i] : null) ?? "";
                    w.Write(DbfReader.Latin1.GetBytes(value.PadRight(fields[i].FieldLength).Substring(0, fields[i].FieldLength)));
                }
            }
            w.Write((byte)0x1A);
            w.Flush();
        }

        private static void BigEndian(BinaryWriter w, int value)
        {
            w.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }
    }
}
