/*
 * Defines a placeholder class with only a parameterless constructor.
 */
namespace lorveTo
{
    public class lorveToReadXlsx
    {
        public lorveToReadXlsx()
        {

        }
    }
}
