/*
 * Holds a locality record with its name, postcode, extra digit and UUID. PLZ, ZusatzZiffer and
 * UUID can be set only by the constructor. IdOrtschaft stays 0 until assigned.
 */
using System;

namespace lorveTo.Analysis.MODEL
{
    public class Analyze_ShapeFileOrtschaftElement
    {
        public string UUID { get; private set; }
        public String OrtschaftName { get; set; }
        public Int32 PLZ { get; private set; }
        public Int32 ZusatzZiffer { get; private set; }
        public Int32 IdOrtschaft { get; set; }
        public int RecordId { get; set; }

        public Analyze_ShapeFileOrtschaftElement(String ortschaftName, Int32 plz, Int32 zusatzZiffer, string uuid, Int32 recordId)
        {
            this.OrtschaftName = ortschaftName;
            this.ZusatzZiffer = zusatzZiffer;
            this.PLZ = plz;
            this.UUID = uuid;
            this.RecordId = recordId;
        }
    }
}
