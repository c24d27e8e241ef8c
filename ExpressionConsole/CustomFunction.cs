/*
 * Exposes a static helper that totals any number of decimal arguments.
 */
using System.Linq;

namespace ExpressionConsole
{
    public static class CustomFunction
    {
        public static decimal Sum( params decimal[] p )
        {
            return p.Sum();
        }
    }
}
