/*
 * Holds a municipality record with its name, number and UUID, fixed at construction. IdGemeinde is
 * not set by the constructor and stays 0 until assigned.
 */
using System;

namespace lorveTo.Analysis.MODEL
{
    public class Analyze_ShapeFileGemeindeElement
    {
        public string UUID { get; private set; }
        public string GemeindeName { get; private set; }
        public Int32 GemeindeBfsNr { get; private set; }
        public Int32 IdGemeinde { get; set; }
        public Int32 RecId { get; set; }

        public Analyze_ShapeFileGemeindeElement(string gemeindeName, Int32 bfsNr, string uuid, Int32 recId)
        {
            this.GemeindeBfsNr = bfsNr;
            this.GemeindeName = gemeindeName;
            this.UUID = uuid;
            this.RecId = recId;

        }
    }
}
