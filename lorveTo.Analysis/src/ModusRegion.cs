/*
 * Declares two region modes: creating a new region or adjusting one.
 */
namespace lorveTo.Analysis
{
    public enum ModusRegion
    {
        NeueRegion,
        RegionAnpassen
    }
}
