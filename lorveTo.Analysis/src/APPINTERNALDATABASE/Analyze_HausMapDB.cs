/*
 * Holds one house element in a static property shared across the application.
 */
using lorveTo.Analysis.MODEL;

namespace lorveTo.Analysis.APPINTERNALDATABASE
{
    public static class Analyze_HausMapDB
    {
        public static Analyze_HausElement HausElementMap { get; set; }
    }
}
