/*
 * Models a region as a rectangle given by two corner points, plus the inserate loaded for it.
 * CreateNew gives the region a new GUID and orders its corners. GetRegionAuswahl recounts rent and
 * buy inserate and returns them in a snapshot. GetDataRowFromRegion and SetFromDataBase turn the
 * region into a row of the controller's table and read it back from one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace lorveTo.Analysis.MODEL
{
    public class Analyze_RegionElement
    {
        /// <summary>
        /// Analyze_PointD is a struct, so the code writes single coordinates through these backing
        /// fields: a property returns a copy, and assigning Point1.Point_X would not compile.
        /// </summary>
        private Analyze_PointD _Point1;
        private Analyze_PointD _Point2;
        public List<Analyze_InseratElement> Inserates { get; set; }
        public bool IsDownloaded { get; set; }
        public String Analyze_RegionGUI { get; set; }
        public String Analyze_RegionName { get; set; }
        public String Analyze_RegionDesc { get; set; } = "";
        /// <summary>
        /// These two counts change only in calculateInserates or when loaded from a table row.
        /// </summary>
        private int AnzahlMietInserate { get; set; }
        private int AnzahlKaufInserate { get; set; }

        public Analyze_PointD Point1
        {
            get { return _Point1; }
            set { _Point1 = value; }
        }

        public Analyze_PointD Point2
        {
            get { return _Point2; }
            set { _Point2 = value; }
        }

        public Analyze_RegionElement()
        {
            Inserates = new List<Analyze_InseratElement>();
            IsDownloaded = false;
        }

        public RegionAuswahl GetRegionAuswahl()
        {
            // A region just loaded from the file has an empty Inserates list, so its stored counts
            // are replaced by 0 and 0 here until inserate are fetched.
            calculateInserates();

            return new RegionAuswahl
            {
                Point1 = Point1,
                Point2 = Point2,
                RegionDesc = Analyze_RegionDesc,
                RegionGuid = Analyze_RegionGUI,
                RegionName = Analyze_RegionName,
                AnzahlKaufInserate = AnzahlKaufInserate,
                AnzahlMietInserate = AnzahlMietInserate,
            };
        }

        public DataRow GetDataRowFromRegion(DataTable dt)
        {
            var d = dt.NewRow();
            // IsDownloaded is always saved as false, so after a reload SetInseratesDB fetches each
            // region again.
            d["IsDownloaded"] = false;
            d["Analyze_RegionGUI"] = Analyze_RegionGUI;
            d["Analyze_RegionName"] = Analyze_RegionName;
            d["Analyze_RegionDesc"] = Analyze_RegionDesc;
            d["AnzahlMietInserate"] = AnzahlMietInserate;
            d["AnzahlKaufInserate"] = AnzahlKaufInserate;
            d["Point1_X"] = _Point1.Point_X;
            d["Point1_Y"] = _Point1.Point_Y;
            d["Point2_X"] = _Point2.Point_X;
            d["Point2_Y"] = _Point2.Point_Y;

            return d;
        }

        private void calculateInserates()
        {
            // An inserat with both IsMiete and IsKaufen set is counted in both totals.
            this.AnzahlMietInserate = Inserates.Where(result => result.IsMiete).Count();
            this.AnzahlKaufInserate = Inserates.Where(result => result.IsKaufen).Count();
        }

        public void CreateNew(Analyze_PointD point1, Analyze_PointD point2, String name, String desc)
        {
            // Each call creates a new GUID, so calling CreateNew again on the same element changes
            // its identity.
            Analyze_RegionGUI = Guid.NewGuid().ToString();
            Point1 = point1;
            Point2 = point2;
            Analyze_RegionName = name;
            Analyze_RegionDesc = desc;
            // Keeps a null description out of the field, which the string cast in SetFromDataBase
            // would reject once it was saved as DBNull.
            if (Analyze_RegionDesc == null)
                Analyze_RegionDesc = "";

            MakeSureSQLBetweenWorks();
        }

        /// <summary>
        /// Orders X and Y separately, so Point1 holds the lower values and Point2 the upper ones,
        /// the order a low-to-high range check needs. Example: (5,1) and (2,4) become (2,1) and
        /// (5,4).
        /// </summary>
        private void MakeSureSQLBetweenWorks()
        {
            // The local copies keep the old values while the fields are being overwritten during
            // the swap.
            var p1X = Point1.Point_X;
            var p2X = Point2.Point_X;
            var p1Y = Point1.Point_Y;
            var p2Y = Point2.Point_Y;

            if (p1X > p2X)
            {
                _Point1.Point_X = p2X;
                _Point2.Point_X = p1X;
            }

            if (p1Y > p2Y)
            {
                _Point1.Point_Y = p2Y;
                _Point2.Point_Y = p1Y;
            }
        }

        /// <summary>
        /// The casts depend on the typed columns that WriteXml with schema keeps, and Inserates is
        /// left unchanged.
        /// </summary>
        public void SetFromDataBase(DataRow workRow)
        {
            this.IsDownloaded = (Boolean)workRow["IsDownloaded"];
            this.Analyze_RegionGUI = (String)workRow["Analyze_RegionGUI"];
            this.Analyze_RegionName = (String)workRow["Analyze_RegionName"];
            this.Analyze_RegionDesc = (String)workRow["Analyze_RegionDesc"];
            this.AnzahlMietInserate = (Int32)workRow["AnzahlMietInserate"];
            this.AnzahlKaufInserate = (Int32)workRow["AnzahlKaufInserate"];
            _Point1.Point_X = (Double)workRow["Point1_X"];
            _Point1.Point_Y = (Double)workRow["Point1_Y"];
            _Point2.Point_X = (Double)workRow["Point2_X"];
            _Point2.Point_Y = (Double)workRow["Point2_Y"];
        }
    }

    /// <summary>
    /// A value type, so every assignment copies both coordinates.
    /// </summary>
    public struct Analyze_PointD
    {
        public double Point_X { get; set; }
        public double Point_Y { get; set; }
    }
}
