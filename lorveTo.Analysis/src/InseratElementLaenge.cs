/*
 * Declares two length options, Short and Long, for inserat elements.
 */
namespace lorveTo.Analysis
{
    public enum InseratElementLaenge
    {
        Short,
        Long
    }
}
