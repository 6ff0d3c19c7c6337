/*
 * Declares the three database kinds to analyse, and a static holder whose lists and group box stay
 * null until something assigns them.
 */
using System.Collections.Generic;
using imoReader.Auxiliary;
using System.Windows.Forms;

namespace lorveTo.Analysis
{
    public enum AnalyseDataBase
    {
        gemeinde,
        ortschaft,
        region
    }


    public static class Analyze_RunnersDB
    {
        public static List<RawDbs> Dbs;

        public static List<GroupBox> Groupboxes;

        public static GroupBox GroupboxCom;
    }
}
