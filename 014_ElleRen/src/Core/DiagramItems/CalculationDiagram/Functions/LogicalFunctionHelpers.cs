/*
 * Converts a function argument to a bool for NOT and OR, placing it in the out parameter. The
 * return value is null on success and a FunctionError otherwise.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    internal class LogicalFunctionHelpers
    {
        public static object CoerceToLogical(object arg, out bool result)
        {
            result = false;
            if (arg is bool b)
            {
                result = b;
                return null;
            }
            if (arg is double d)
            {
                // Any non-zero number counts as true, so 0 gives false and -2.5 gives true.
                result = (d != 0);
                return null;
            }
            if (arg is string s)
            {
                if (bool.TryParse(s, out bool parsed))
                {
                    result = parsed;
                    return null;
                }
                // bool.TryParse ignores case, so "TRUE" parses, but text such as "yes" yields
                // #VALUE!.
                return new FunctionError("#VALUE!");
            }
            if (arg is FunctionError fe) return fe;

            return new FunctionError("#VALUE!");
        }
    }
}
