using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.Functions
{
    public class ModFunction : IFunctionDefinition
    {
        public string Name { get { return "MOD"; } }

        public IEnumerable<string> Aliases { get { return Enumerable.Empty<string>(); } }

        public int MinArgs { get { return 2; } }

        public int MaxArgs { get { return 2; } }

        public object Execute(object[] args, CalculationEngine engine, CdTableKey callingCellKey)
        {
            // Only double arguments are accepted; strings and booleans give #VALUE!, and errors
            // are also replaced by #VALUE!.
            double numberVal;
            object arg = args[0];
            if (arg is double dN)
            {
                numberVal = dN;
            }
            else
            {
                return new FunctionError("#VALUE!");
            }

            double divisorVal;
            arg = args[1];
            if (arg is double dD)
            {
                divisorVal = dD;
            }
            else
            {
                return new FunctionError("#VALUE!");
            }

            if (divisorVal == 0) return new FunctionError("#DIV/0!");

            // The adjustment below turns the dividend-signed remainder into a divisor-signed one:
            // -7 % 3 is -1, plus 3 gives 2; 7 % -3 is 1, plus -3 gives -2.
            double result = numberVal % divisorVal;

            // Correct .NET remainder to match Excel (sign of divisor)
            // In .NET: A % B matches sign of dividend (A).
            // In Excel: A % B matches sign of divisor (B).
            // C# Modulo: r = a % b. If b > 0 and r < 0, r += b.
            // C# Modulo: r = a % b. If b < 0 and r > 0, r += b.
            if ((divisorVal < 0 && result > 0) || (divisorVal > 0 && result < 0))
            {
                result += divisorVal;
            }

            return result;
        }
    }
}
