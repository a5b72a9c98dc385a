using ElleRen.Core.DiagramItems.CalculationDiagram.Functions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    /// <summary>
    /// Represents the Calculation Diagram computation engine.  This engine parses spreadsheet-like formulas,
    /// tokenizes them, and evaluates them using the shunting yard algorithm.  This class does not implement
    /// all Excel functions or exactly duplicate Excel's behavior.
    /// </summary>
    public class CalculationEngine
    {
        /// <summary>
        /// Ranges with more cells than this are rejected with #REF! before any cell is read.
        /// </summary>
        private const int MAX_CELLS_IN_RANGE_LOOKUP = 1048576;

        private CdTable _table;
        private Dictionary<string, object> _inputs;
        /// <summary>
        /// This holds the keys of cells whose formulas are being evaluated on the current recursion
        /// path. It is used to detect circular references.
        /// </summary>
        private readonly HashSet<CdTableKey> _currentlyCalculating;

        /// <summary>
        /// A dictionary of supported mathematical operators, mapping their symbol to their precedence,
        /// associativity, operand count and calculation function.
        /// </summary>
        private static readonly Dictionary<string, OperatorInfo> operators = new Dictionary<string, OperatorInfo>
{
    // Unary Operators
    { "!", new OperatorInfo("!", 7, false, 1, args => // Logical NOT (Higher precedence than multiplication)
                         {
                             // A boolean operand is negated directly. A number is treated as TRUE
                             // when it is non-zero.
                             if (args[0] is bool boolVal)
                             {
                                 return !boolVal;
                             }
                             if (args[0] is double numVal)
                             {
                                 return numVal == 0; // !0 = TRUE, !non-zero = FALSE
                             }
                             return new FunctionError("#VALUE!");
                         })
    },

    // Binary Operators
    { "%", new OperatorInfo("%", 6, true, 2, args => // Modulo (Higher precedence than multiplication/division)
                         {
                             if (args[0] is double a && args[1] is double b)
                             {
                                 // A zero divisor gives #DIV/0!, and the sign of the result
                                 // follows the dividend, as with C# %.
                                 if (b != 0) { return a % b; }
                                 return new FunctionError("#DIV/0!");
                             }
                             return new FunctionError("#VALUE!");
                         })
    },

    { "*", new OperatorInfo("*", 5, true, 2, args => // Multiplication
                         {
                             if (args[0] is double a && args[1] is double b) { return a * b; }
                             return new FunctionError("#VALUE!");
                         })
    },
    { "/", new OperatorInfo("/", 5, true, 2, args => // Division
                         {
                             if (args[0] is double a && args[1] is double b)
                             {
                                 if (b != 0) { return a / b; }
                                 return new FunctionError("#DIV/0!");
                             }
                             return new FunctionError("#VALUE!");
                         })
    },

    { "+", new OperatorInfo("+", 4, true, 2, args => // Addition
                         {
                             if (args[0] is double a && args[1] is double b) { return a + b; }
                             return new FunctionError("#VALUE!");
                         })
    },
    { "-", new OperatorInfo("-", 4, true, 2, args => // Subtraction
                         {
                             if (args[0] is double a && args[1] is double b) { return a - b; }
                             return new FunctionError("#VALUE!");
                         })
    },

    { "&", new OperatorInfo("&", 3, true, 2, args => // String Concatenation
                         {
                             // Excel's CONCATENATE treats null as empty string.
                             string str1 = args[0]?.ToString() ?? "";
                             string str2 = args[1]?.ToString() ?? "";
                             return str1 + str2;
                         })
    },

    // Comparison Operators (Standard Value Comparison)
    { "=", new OperatorInfo("=", 2, true, 2, args => { // Value Equality
        var arg1 = args[0];
        var arg2 = args[1];

        // 1. Numeric Comparison
        if (arg1 is double d1 && arg2 is double d2)
        {
            return d1 == d2;
        }

        // 2. String Comparison (Case-insensitive equality)
        if (arg1 is string str1 && arg2 is string str2)
        {
            return string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        }

        // 3. Boolean Comparison
        if (arg1 is bool b1 && arg2 is bool b2)
        {
            return b1 == b2;
        }

        // 4. Explicitly Mixed Type Comparison (Number vs String)
        // Number/String comparison returns #VALUE!.
        if ((arg1 is string && arg2 is double) || (arg1 is double && arg2 is string))
        {
            return new FunctionError("#VALUE!");
        }

        // 5. Null/Type-Mismatch Comparison
        if (arg1 == null && arg2 == null)
        {
            return true;
        }

        if (arg1 == null || arg2 == null)
        {
            return false;
        }

        return new FunctionError("#VALUE!");
    }) },

    { "<>", new OperatorInfo("<>", 2, true, 2, args => { // Value Inequality
        // Relies on the '=' operator for consistency.
        var equalsResult = operators["="].Operation(args);
        if (equalsResult is bool equalsBool)
        {
            return !equalsBool;
        }
        return equalsResult; // Return error from '='
    }) },

    { "<", new OperatorInfo("<", 2, true, 2, args => { // Value Less Than
        var arg1 = args[0];
        var arg2 = args[1];

        // 1. Numeric Comparison
        if (arg1 is double d1 && arg2 is double d2)
        {
            return d1 < d2;
        }

        // 2. String Comparison (Case-insensitive lexicographical)
        if (arg1 is string str1 && arg2 is string str2)
        {
            return string.Compare(str1, str2, StringComparison.OrdinalIgnoreCase) < 0;
        }

        // 3. Boolean Comparison (FALSE < TRUE)
        if (arg1 is bool b1 && arg2 is bool b2)
        {
            // FALSE is ordered before TRUE.
            return !b1 && b2;
        }

        // 4. Mixed Type Comparison (Number vs String, String vs Bool, Number vs Bool)
        // These asymmetrical rules make the operator predictable.

        // Rule A: Number < String (TRUE)
        if (arg1 is double && arg2 is string) { return true; }
        // Rule B: String < Number (FALSE)
        if (arg1 is string && arg2 is double) { return false; }

        // Rule C: Number < Bool (TRUE)
        if (arg1 is double && arg2 is bool) { return true; }
        // Rule D: Bool < Number (FALSE)
        if (arg1 is bool && arg2 is double) { return false; }

        // Rule E: String < Bool (TRUE)
        if (arg1 is string && arg2 is bool) { return true; }

        // Rule F: Bool < String (FALSE)
        if (arg1 is bool && arg2 is string) { return false; }

        // 5. Error for All Others
        return new FunctionError("#VALUE!");
    }) },

    { ">", new OperatorInfo(">", 2, true, 2, args => { // Value Greater Than
        var arg1 = args[0];
        var arg2 = args[1];

        // 1. Numeric Comparison
        if (arg1 is double d1 && arg2 is double d2)
        {
            return d1 > d2;
        }

        // 2. String Comparison (Case-insensitive lexicographical)
        if (arg1 is string str1 && arg2 is string str2)
        {
            return string.Compare(str1, str2, StringComparison.OrdinalIgnoreCase) > 0;
        }

        // 3. Boolean Comparison (TRUE > FALSE)
        if (arg1 is bool b1 && arg2 is bool b2)
        {
            return b1 && !b2;
        }

        // 4. Mixed Type Comparison

        // Rule A: Number > String (FALSE)
        if (arg1 is double && arg2 is string) { return false; }

        // Rule B: String > Number (TRUE)
        if (arg1 is string && arg2 is double) { return true; }

        // Rule C: Number > Bool (FALSE) - Asymmetrical
        if (arg1 is double && arg2 is bool) { return false; }

        // Rule D: Bool > Number (TRUE)
        if (arg1 is bool && arg2 is double) { return true; }

        // Rule E: String > Bool (FALSE) - Asymmetrical
        if (arg1 is string && arg2 is bool) { return false; }

        // Rule F: Bool > String (TRUE) - Asymmetrical
        if (arg1 is bool && arg2 is string) { return true; }

        // 5. Error for All Others
        return new FunctionError("#VALUE!");
    }) },

    { "<=", new OperatorInfo("<=", 2, true, 2, args => {
                // Rely on the robust '=' and '<' implementations

        // 1. Check for Equality (This handles Number=Number, String=String, Bool=Bool)
        var equalsResult = operators["="].Operation(args);

        // If the result is TRUE (meaning #VALUE! was avoided, and values are equal)
        if (equalsResult is bool eqBool && eqBool)
        {
            return true;
        }

        // An error from "=" is returned without checking "<", so number-versus-string comparisons
        // fail here even though "<" alone would order them.
        if (equalsResult is FunctionError)
        {
            // If '=' resulted in an error, return the error immediately.
            return equalsResult;
        }

        // 2. If Equality returned FALSE, we must check Less Than.
        var lessThanResult = operators["<"].Operation(args);

        if (lessThanResult is bool ltBool)
        {
            // Return the result of the less-than comparison
            return ltBool;
        }

        // Return any unhandled errors from the '<'
        return lessThanResult;
    }) },

    { ">=", new OperatorInfo(">=", 2, true, 2, args => {
                // Rely on the robust '=' and '>' implementations

        // 1. Check for Equality
        var equalsResult = operators["="].Operation(args);

        // If the result is TRUE (meaning #VALUE! was avoided, and values are equal)
        if (equalsResult is bool eqBool && eqBool)
        {
            return true;
        }

        // If '=' resulted in an error, return the error immediately.
        if (equalsResult is FunctionError)
        {
            return equalsResult;
        }

        // 2. If Equality returned FALSE, we must check Greater Than.
        var greaterThanResult = operators[">"].Operation(args);

        if (greaterThanResult is bool gtBool)
        {
            // Return the result of the greater-than comparison
            return gtBool;
        }

        // Return any unhandled errors from the '>'
        return greaterThanResult;
    }) },

    { "&&", new OperatorInfo("&&", 1, true, 2, args => { // Logical AND (Higher precedence than OR)

        // Convert first operand to boolean based on Excel semantics
        bool val1;
        if (args[0] is bool b1) { val1 = b1; }
        else if (args[0] is double d1) { val1 = d1 != 0; }
        else { return new FunctionError("#VALUE!"); }

        // We can check the first argument against false immediately
        if (!val1) { return false; }

        // If the first argument is true, convert the second operand to boolean
        bool val2;
        if (args[1] is bool b2) { val2 = b2; }
        else if (args[1] is double d2) { val2 = d2 != 0; }
        else { return new FunctionError("#VALUE!"); }

        return val1 & val2;
    }) },

    { "||", new OperatorInfo("||", 0, true, 2, args => { // Logical OR (Lower precedence than AND)

        // Convert first operand to boolean based on Excel semantics
        bool val1;
        if (args[0] is bool b1) { val1 = b1; }
        else if (args[0] is double d1) { val1 = d1 != 0; }
        else { return new FunctionError("#VALUE!"); }

        // We can check the first argument against true immediately
        if (val1) { return true; }

        // If the first argument is false, convert the second operand to boolean
        bool val2;
        if (args[1] is bool b2) { val2 = b2; }
        else if (args[1] is double d2) { val2 = d2 != 0; }
        else { return new FunctionError("#VALUE!"); }

        return val1 | val2;
    }) },
};

        /// <summary>
        /// A dictionary of supported functions, mapping their name to their supported number of arguments
        /// and their calculation function.
        /// </summary>
        private static readonly Dictionary<string, IFunctionDefinition> functions =
            new Dictionary<string, IFunctionDefinition>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets or sets the current table.
        /// </summary>
        public CdTable Table { get => _table; set => _table = value; }

        /// <summary>
        /// Gets or sets the current inputs.
        /// </summary>
        public Dictionary<string, object> Inputs { get => _inputs; set => _inputs = value; }

        /// <summary>
        /// Gets a read-only list of supported functions, so that it can
        /// be displayed for users.
        /// </summary>
        public static IReadOnlyDictionary<string, IFunctionDefinition> Functions => new System.Collections.ObjectModel.ReadOnlyDictionary<string, IFunctionDefinition>(functions);

        static CalculationEngine()
        {
            // The registry is static and is filled once per process, before any engine is used.
            LoadFunctions();
        }

        /// <summary>
        /// Creates a new CalculationEngine instance.
        /// </summary>
        protected CalculationEngine()
        {
            _currentlyCalculating = new HashSet<CdTableKey>();
        }

        /// <summary>
        /// Creates a new CalculationEngine instance, evaluating a provided table.
        /// </summary>
        /// <param name="table">The Calculation Diagram table to evaluate.</param>
        public CalculationEngine(CdTable table) : this()
        {
            _table = table;
        }

        /// <summary>
        /// Creates a new CalculationEngine instance, evaluating a provided input dictionary.
        /// </summary>
        /// <param name="inputs">The Dictionary of inputs to evaluate.</param>
        public CalculationEngine(Dictionary<string, object> inputs) : this()
        {
            _inputs = inputs;
        }

        /// <summary>
        /// Loads the default set of supported Calculation Diagram functions.
        /// </summary>
        private static void LoadFunctions()
        {
            RegisterFunction(new AbsFunction());
            RegisterFunction(new AcosFunction());
            RegisterFunction(new AcoshFunction());
            RegisterFunction(new AndFunction());
            RegisterFunction(new AsinFunction());
            RegisterFunction(new AsinhFunction());
            RegisterFunction(new Atan2Function());
            RegisterFunction(new AtanFunction());
            RegisterFunction(new AtanhFunction());
            RegisterFunction(new AverageFunction());
            RegisterFunction(new CleanFunction());
            RegisterFunction(new CodeFunction());
            RegisterFunction(new ConcatenateFunction());
            RegisterFunction(new CosFunction());
            RegisterFunction(new CoshFunction());
            RegisterFunction(new CountAFunction());
            RegisterFunction(new CountFunction());
            RegisterFunction(new DateDifFunction());
            RegisterFunction(new DateFunction());
            RegisterFunction(new DayFunction());
            RegisterFunction(new DegreesFunction());
            RegisterFunction(new ExactFunction());
            RegisterFunction(new FindFunction());
            RegisterFunction(new HourFunction());
            RegisterFunction(new CharFunction());
            RegisterFunction(new ChooseFunction());
            RegisterFunction(new IfErrorFunction());
            RegisterFunction(new IfFunction());
            RegisterFunction(new IfsFunction());
            RegisterFunction(new IntFunction());
            RegisterFunction(new IsBlankFunction());
            RegisterFunction(new IsErrorFunction());
            RegisterFunction(new IsLogicalFunction());
            RegisterFunction(new IsNaFunction());
            RegisterFunction(new IsNumberFunction());
            RegisterFunction(new IsTextFunction());
            RegisterFunction(new LargeFunction());
            RegisterFunction(new LeftFunction());
            RegisterFunction(new LenFunction());
            RegisterFunction(new LowerFunction());
            RegisterFunction(new MaxFunction());
            RegisterFunction(new MedianFunction());
            RegisterFunction(new MidFunction());
            RegisterFunction(new MinFunction());
            RegisterFunction(new MinuteFunction());
            RegisterFunction(new ModeSnglFunction());
            RegisterFunction(new ModFunction());
            RegisterFunction(new MonthFunction());
            RegisterFunction(new NetworkDaysFunction());
            RegisterFunction(new NotFunction());
            RegisterFunction(new NowFunction());
            RegisterFunction(new OrFunction());
            RegisterFunction(new XorFunction());
            RegisterFunction(new PiFunction());
            RegisterFunction(new PowerFunction());
            RegisterFunction(new ProductFunction());
            RegisterFunction(new ProperFunction());
            RegisterFunction(new RadiansFunction());
            RegisterFunction(new RandFunction());
            RegisterFunction(new RandomFunction());
            RegisterFunction(new ReplaceFunction());
            RegisterFunction(new ReptFunction());
            RegisterFunction(new RightFunction());
            RegisterFunction(new RoundDownFunction());
            RegisterFunction(new RoundFunction());
            RegisterFunction(new RoundUpFunction());
            RegisterFunction(new SearchFunction());
            RegisterFunction(new SecondFunction());
            RegisterFunction(new SinFunction());
            RegisterFunction(new SinhFunction());
            RegisterFunction(new SmallFunction());
            RegisterFunction(new SqrtFunction());
            RegisterFunction(new StDevPFunction());
            RegisterFunction(new StDevSFunction());
            RegisterFunction(new SubstituteFunction());
            RegisterFunction(new SumFunction());
            RegisterFunction(new TanFunction());
            RegisterFunction(new TanhFunction());
            RegisterFunction(new TextFunction());
            RegisterFunction(new TimeFunction());
            RegisterFunction(new TodayFunction());
            RegisterFunction(new TrimFunction());
            RegisterFunction(new TruncFunction());
            RegisterFunction(new TypeFunction());
            RegisterFunction(new UpperFunction());
            RegisterFunction(new ValueFunction());
            RegisterFunction(new VarPFunction());
            RegisterFunction(new VarSFunction());
            RegisterFunction(new WebServiceFunction());
            RegisterFunction(new WeekdayFunction());
            RegisterFunction(new WeekNumFunction());
            RegisterFunction(new WorkdayFunction());
            RegisterFunction(new YearFunction());
        }

        private static void RegisterFunction(IFunctionDefinition funcDef)
        {
            // Definitions that are null or have no name are ignored without any error.
            if (funcDef == null || string.IsNullOrWhiteSpace(funcDef.Name))
                return;

            // Key by uppercase name to match evaluator lookup (it does ToUpperInvariant())
            string key = funcDef.Name.ToUpperInvariant();

            // Overwrite by design
            _ = functions.ContainsKey(key);
            // A primary name replaces any existing entry. An alias is added only if no entry has
            // that key, so aliases never override a name registered earlier.
            functions[key] = funcDef;

            // Support aliases
            if (funcDef.Aliases != null)
            {
                foreach (var alias in funcDef.Aliases)
                {
                    if (string.IsNullOrWhiteSpace(alias)) continue;
                    string aKey = alias.ToUpperInvariant();
                    if (!functions.ContainsKey(aKey))
                        functions[aKey] = funcDef;
                }
            }
        }

        /// <summary>
        /// Recalculates all cells in the bound table.
        /// </summary>
        public void RecalculateAll()
        {
            // Clear any stale circular dependency tracking
            _currentlyCalculating.Clear();

            // Calculate each cell of the table once
            foreach (var cellPair in _table.Cells.ToList())
            {
                // The list is copied first, so changes to the cell dictionary made during
                // evaluation do not break the enumeration.
                EvaluateCell(cellPair.Value);
            }
        }

        /// <summary>
        /// Recalculates the specified cell and any cells that depend on the specified cell.
        /// </summary>
        /// <param name="cell">The cell for which to recalculate the computed value.</param>
        public void RecalculateCellAndDependents(CdTableCell cell)
        {
            // Clear any stale circular dependency tracking
            _currentlyCalculating.Clear();

            // Update the cell's computed value
            EvaluateCell(cell);

            // Update any cells that depend on this cell
            foreach (var cellPair in _table.Cells.Where(cp => cp.Value.IsFormula && cp.Value != cell).ToList())
            {
                EvaluateCell(cellPair.Value);
            }
        }

        private object EvaluateRPN(List<Token> rpnTokens, CdTableCell currentEvaluatingCell)
        {
            Stack<object> evaluationStack = new Stack<object>();

            for (int i = 0; i < rpnTokens.Count; i++)
            {
                Token token = rpnTokens[i];
                switch (token.Type)
                {
                    case TokenType.Number:
                    case TokenType.StringLiteral:
                        evaluationStack.Push(token.ParsedValue);
                        break;
                    case TokenType.CellReference:
                        evaluationStack.Push(new CellReference(token.Value));
                        break;
                    case TokenType.Input:
                        evaluationStack.Push(new CellReference(token.Value, null));
                        break;
                    case TokenType.InputCellReference:
                        {
                            string fullRef = token.Value;
                            int dotIndex = fullRef.IndexOf('.');
                            // The text before the first dot is the input name and the text after
                            // it is the cell address.
                            evaluationStack.Push(new CellReference(fullRef.Substring(0, dotIndex), fullRef.Substring(dotIndex + 1)));
                        }
                        break;
                    case TokenType.InputArray:
                        {
                            // The input name must be a word and the coordinates must sit inside
                            // square brackets. With a single coordinate, the column defaults to 0.
                            var match = Regex.Match(token.Value, @"^(\w+)\[(.*)\]$");
                            if (!match.Success)
                            {
                                throw new FormatException($"Invalid InputArray format: {token.Value}");
                            }

                            string inputName = match.Groups[1].Value;
                            string[] coordinatesStr = match.Groups[2].Value
                                .Split(',')
                                .Select(s => s.Trim())
                                .Where(s => !string.IsNullOrEmpty(s))
                                .ToArray();

                            int row = int.Parse(coordinatesStr[0]);
                            int col = coordinatesStr.Length > 1 ? int.Parse(coordinatesStr[1]) : 0;

                            evaluationStack.Push(new CellReference(inputName, row, col));
                        }
                        break;
                    case TokenType.Range:
                        {
                            if (evaluationStack.Count < 1)
                            {
                                throw new FormulaException("#VALUE!", "Range operator : is missing the start cell reference on the stack.");
                            }

                            object startOperandObj = evaluationStack.Pop();

                            if (i + 1 >= rpnTokens.Count)
                            {
                                throw new FormulaException("#REF!", "Range operator : is not followed by an end cell reference token.");
                            }

                            // The range token is emitted before its end reference, so the end
                            // reference is read from the next RPN token rather than from the
                            // stack. The index is then advanced so that the token is not pushed a
                            // second time.
                            Token endRefToken = rpnTokens[i + 1];
                            if (endRefToken.Type != TokenType.CellReference && endRefToken.Type != TokenType.Input)
                            {
                                throw new FormulaException("#REF!", $"Range operator : expected a CellReference for the end of the range, but got {endRefToken.Type}.");
                            }

                            // The end of a range is always rebuilt as a plain address with no
                            // input, so only the start reference decides which table an
                            // input-qualified range reads from.
                            object endOperandObj = endRefToken.Value != null ? new CellReference(endRefToken.Value) : null;
                            i++;

                            // Validate and cast operands
                            if (!(startOperandObj is CellReference startTokenRef && endOperandObj is CellReference endTokenRef))
                            {
                                evaluationStack.Push(new object[] { new FunctionError("#VALUE!", "Range operator parts are not valid cell reference strings.") });
                                break;
                            }

                            CdTable table;

                            object referencedTableAsInput = null;
                            // First search for the Input, because that's where the binding was made
                            if (startTokenRef.Input != null)
                            {
                                _inputs.TryGetValue(startTokenRef.Input, out referencedTableAsInput);
                            }
                            // The range is read from the input table only when the start reference
                            // names an input bound to a CdTable; in every other case it falls back
                            // to the engine's own table.
                            table = referencedTableAsInput as CdTable ?? _table;

                            // This cell's value is a data range
                            var sValues = GetValuesForRange(table, startTokenRef.Address ?? startTokenRef.Input, endTokenRef.Address ?? endTokenRef.Input, currentEvaluatingCell.Key);
                            evaluationStack.Push(new CellValueRange(sValues));
                        }

                        break;
                    case TokenType.Operator:
                        var operatorInfo = operators[token.Value];
                        if (evaluationStack.Count < operatorInfo.OperandCount)
                        {
                            throw new FormulaException("#VALUE!", "Insufficient operands for operator.");
                        }

                        var operands = new object[operatorInfo.OperandCount];
                        // Operands are popped from the right, so for "a-b" the first pop fills
                        // index 1 and args[0] stays the left operand.
                        for (int k = operatorInfo.OperandCount - 1; k >= 0; k--)
                        {
                            operands[k] = evaluationStack.Pop();

                            // Resolve cell references to values
                            if (operands[k] is CellReference tokenRef)
                            {
                                // References are resolved just before the operator runs, so ranges
                                // and references stay unresolved on the stack until something
                                // consumes them.
                                var resolvedValue = ResolveCellValue(tokenRef, currentEvaluatingCell.Key);
                                operands[k] = resolvedValue;
                            }

                            // Early error propagation
                            if (operands[k] is FunctionError functionError)
                            {
                                // The first error operand ends the whole evaluation and becomes
                                // the cell's error. This happens for operators only; a function
                                // argument error is pushed back onto the stack instead.
                                return functionError;
                            }
                        }

                        var operationResult = operatorInfo.Operation(operands);

                        if (operationResult is FunctionError functionErrorResult)
                        {
                            return functionErrorResult;
                        }
                        evaluationStack.Push(operationResult);
                        break;

                    case TokenType.FunctionCall:
                        string funcName = token.Value;
                        // The argument count is the number of formula arguments, not values. A
                        // range counts as one even though it expands into many values.
                        int numArgsPassed = (int)token.ParsedValue;
                        if (!functions.TryGetValue(funcName, out var funcDef))
                        {
                            throw new FormulaException("#NAME?", $"Unknown function: {funcName}");
                        }

                        if (numArgsPassed < funcDef.MinArgs ||
                            (funcDef.MaxArgs != int.MaxValue && numArgsPassed > funcDef.MaxArgs))
                        {
                            throw new FormulaException("#N/A", $"Function {funcDef.Name} argument count mismatch. Expected {funcDef.MinArgs}-{funcDef.MaxArgs}, got {numArgsPassed}.");
                        }

                        var funcArgs = new List<object>(numArgsPassed);
                        for (int k = 0; k < numArgsPassed; k++)
                        {
                            if (evaluationStack.Count == 0)
                            {
                                throw new FormulaException("#VALUE!", "Stack underflow evaluating function arguments.");
                            }
                            var arg = evaluationStack.Pop();
                            if (arg is CellValueRange sValues)
                            {
                                var svValues = sValues.Values;
                                for (int s = 0; s < svValues.Length; s++)
                                {
                                    object sv = svValues[s];
                                    // Range values are inserted at the front in range order, ahead
                                    // of arguments that were popped earlier. Arguments are popped
                                    // last-first, so a range stays contiguous and in reading
                                    // order. Example: SUM(A1:A2, 5) pops 5 first, then inserts the
                                    // two range values at 0 and 1, giving [A1, A2, 5].
                                    funcArgs.Insert(s, sv);
                                }
                            }
                            else if (arg is CellReference tokenRef)
                            {
                                // Inserting at index 0 undoes the reversed pop order, so the first
                                // formula argument ends up first in funcArgs.
                                funcArgs.Insert(0, ResolveCellValue(tokenRef, currentEvaluatingCell.Key));
                            }
                            else
                            {
                                funcArgs.Insert(0, arg);
                            }
                        }

                        // Check for errors in function arguments before executing
                        FunctionError argumentError = null;
                        foreach (var arg in funcArgs)
                        {
                            if (arg is FunctionError error)
                            {
                                // If any argument is an error, propagate it
                                argumentError = error;
                                break;
                            }
                        }

                        if (argumentError != null)
                        {
                            // The argument error is pushed as the function's result without
                            // calling it, so functions never receive a FunctionError argument.
                            evaluationStack.Push(argumentError);
                            break;
                        }

                        object funcResult = funcDef.Execute(funcArgs.ToArray(), this, currentEvaluatingCell.Key);

                        evaluationStack.Push(funcResult);
                        break;
                }
            }
            // Exactly one value must remain. Leftovers, for example from adjacent operands with no
            // operator between them, are reported as "#ERROR!".
            if (evaluationStack.Count != 1)
            {
                throw new FormulaException("#ERROR!", "Evaluation stack error. Expected 1 item, found " + evaluationStack.Count);
            }
            return evaluationStack.Pop();
        }

        private List<Token> ConvertToRPN(List<Token> tokens)
        {
            List<Token> rpnTokens = [];

            Stack<Token> operatorTokensStack = new Stack<Token>();

            for (int i = 0; i < tokens.Count; i++)
            {
                Token token = tokens[i];
                switch (token.Type)
                {
                    case TokenType.Number:
                    case TokenType.CellReference:
                    case TokenType.StringLiteral:
                    case TokenType.InputCellReference:
                    case TokenType.Input:
                        rpnTokens.Add(token);
                        break;
                    case TokenType.Range:
                        rpnTokens.Add(token);
                        break;
                    case TokenType.FunctionName:
                        token.CurrentArgumentCount = 0;
                        operatorTokensStack.Push(token);
                        break;
                    case TokenType.Operator:
                        // Pop operators with higher or equal precedence (for left-associative) or just higher (for right-associative)
                        // from operator stack to RPN output, until stack is empty or top is a left parenthesis/function.
                        while (operatorTokensStack.Count > 0 && operatorTokensStack.Peek().Type == TokenType.Operator &&
                               ((operators[token.Value].IsLeftAssociative && operators[token.Value].Precedence <= operators[operatorTokensStack.Peek().Value].Precedence) ||
                                (!operators[token.Value].IsLeftAssociative && operators[token.Value].Precedence < operators[operatorTokensStack.Peek().Value].Precedence)))
                        {
                            rpnTokens.Add(operatorTokensStack.Pop());
                        }
                        operatorTokensStack.Push(token);
                        break;
                    case TokenType.LeftParen:
                        // An argument count of 1 is set only when something other than ")" follows
                        // "(". Each separator then adds one more, so F() gives 0 arguments and
                        // F(a,b) gives 2.
                        if (operatorTokensStack.Any() && operatorTokensStack.Peek().Type == TokenType.FunctionName)
                        {
                            // Check if the next token is NOT a RightParen. If it's not, we have at least one argument.
                            if (i + 1 < tokens.Count && tokens[i + 1].Type != TokenType.RightParen)
                            {
                                operatorTokensStack.Peek().CurrentArgumentCount = 1;
                            }
                            // If i + 1 < tokens.Count and is a RightParen, then CurrentArgumentCount remains 0 (the default).
                        }
                        operatorTokensStack.Push(token);
                        break;
                    case TokenType.ArgumentSeparator:
                        if (!operatorTokensStack.Any())
                        {
                            throw new FormulaException("#SYNTAX!", "Argument separator with empty operator stack.");
                        }
                        while (operatorTokensStack.Count > 0 && operatorTokensStack.Peek().Type != TokenType.LeftParen)
                        {
                            rpnTokens.Add(operatorTokensStack.Pop());
                        }
                        if (operatorTokensStack.Count == 0 || operatorTokensStack.Peek().Type != TokenType.LeftParen)
                        {
                            throw new FormulaException("#SYNTAX!", "Mismatched parentheses or separator (expected '(' for function args).");
                        }
                        // ElementAt(1) is the token just below the "(" on top of the stack. A
                        // separator is valid only inside a function's parentheses, not inside
                        // plain grouping.
                        if (operatorTokensStack.Count > 1 && operatorTokensStack.ElementAt(1).Type == TokenType.FunctionName)
                        {
                            operatorTokensStack.ElementAt(1).CurrentArgumentCount++;
                        }
                        else
                        {
                            string stackContents = string.Join(", ", operatorTokensStack.Select(t => $"{t.Type}:{t.Value}"));
                            throw new FormulaException("#SYNTAX!", $"Argument separator error. Stack (top to bottom): [{stackContents}]. Expected 'LeftParen' on top with 'FunctionName' below it.");
                        }
                        break;
                    case TokenType.RightParen:
                        if (!operatorTokensStack.Any())
                        {
                            throw new FormulaException("#SYNTAX!", "Mismatched parentheses (RightParen with no LeftParen).");
                        }
                        while (operatorTokensStack.Count > 0 && operatorTokensStack.Peek().Type != TokenType.LeftParen)
                        {
                            rpnTokens.Add(operatorTokensStack.Pop());
                        }
                        if (operatorTokensStack.Count == 0 || operatorTokensStack.Peek().Type != TokenType.LeftParen)
                        {
                            throw new FormulaException("#SYNTAX!", "Mismatched parentheses (RightParen did not find LeftParen).");
                        }
                        operatorTokensStack.Pop();

                        // The function token stays under its "(" until the matching ")" arrives.
                        // It is then emitted as a FunctionCall that carries its argument count.
                        if (operatorTokensStack.Count > 0 && operatorTokensStack.Peek().Type == TokenType.FunctionName)
                        {
                            var funcToken = operatorTokensStack.Pop();
                            rpnTokens.Add(new Token(TokenType.FunctionCall, funcToken.Value, funcToken.CurrentArgumentCount));
                        }
                        break;
                }
            }

            while (operatorTokensStack.Count > 0)
            {
                Token op = operatorTokensStack.Pop();
                if (op.Type == TokenType.LeftParen)
                {
                    throw new FormulaException("#SYNTAX!", "Mismatched parentheses (LeftParen at end).");
                }
                rpnTokens.Add(op);
            }
            return rpnTokens;
        }

        private object[] GetValuesForRange(CdTable table, string startCellRefStr, string endCellRefStr, CdTableKey evaluatingCellKey)
        {
            if (!CdTable.TryParseCellReference(startCellRefStr, out int startColIdx, out int startRowIdx, true) ||
                !CdTable.TryParseCellReference(endCellRefStr, out int endColIdx, out int endRowIdx, true))
            {
                return new object[] { new FunctionError("#REF!", "Invalid cell reference in range.") };

            }

            var result = new List<object>();
            int minRow = Math.Min(startRowIdx, endRowIdx);
            int maxRow = Math.Max(startRowIdx, endRowIdx);
            int minCol = Math.Min(startColIdx, endColIdx);
            int maxCol = Math.Max(startColIdx, endColIdx);

            // The cell count is computed in long so that a very wide range cannot overflow int
            // before it is compared with the limit. Example: 1024 rows by 1025 columns gives
            // 1,049,600 cells, which exceeds 1,048,576 and is rejected.
            if ((long)(maxRow - minRow + 1) * (maxCol - minCol + 1) > MAX_CELLS_IN_RANGE_LOOKUP)
            {
                return new object[] { new FunctionError("#REF!", "Range is too large.") };
            }

            // Whole-column range: use the rows present in the table
            if (minRow == -1 && maxRow == -1)
            {
                // A row index of -1 on both ends marks a whole-column range, which is then bounded
                // by the smallest and largest row keys present. Min and Max throw on an empty
                // table, and that becomes #ERROR! in EvaluateFunction.
                minRow = table.Cells.Min(x => x.Key.RowIndex);
                maxRow = table.Cells.Max(x => x.Key.RowIndex);
            }    

            // Iterate through the range
            for (int r = minRow; r <= maxRow; r++)
            {
                for (int c = minCol; c <= maxCol; c++)
                {
                    string currentAddress = CdTableUtil.CellIndexToName(c, r);
                    var value = ResolveCellValue(new CellReference(currentAddress), evaluatingCellKey, table);
                    // Null values are dropped, so blank or missing cells do not count as
                    // arguments. A function such as COUNT therefore sees only cells that hold a
                    // value.
                    if (value != null)
                    {
                        result.Add(value);
                    }
                    // Blank cells are skipped.
                }
            }
            return result.ToArray();
        }

        internal object ResolveCellValue(CellReference cellRef, CdTableKey evaluatingCellKey, CdTable refTable = null)
        {
            CdTable table = refTable ?? _table;
            if (cellRef.Input != null)
            {
                if (_inputs.TryGetValue(cellRef.Input, out object inputValue))
                {
                    if (inputValue is CdTable cdTable)
                    {
                        table = cdTable;
                    }
                    else if (inputValue is Array array)
                    {
                        // -1 means the whole dimension
                        if (cellRef.Row == -1 && cellRef.Column == -1)
                        {
                            return array;
                        }
                        if (cellRef.Row != -1 && cellRef.Column != -1)
                        {
                            // The column is passed as the first index when reading two-dimensional
                            // input arrays.
                            return array.GetValue(cellRef.Column, cellRef.Row);
                        }
                        if (cellRef.Column != -1)
                        {
                            return array.GetValue(cellRef.Column);
                        }
                        return array.GetValue(cellRef.Row);
                    }
                    else if (string.IsNullOrEmpty(cellRef.Address) && cellRef.Column == -1 && cellRef.Row == -1)
                    {
                        // A number given as text (a value box's value) is read as a literal cell
                        // reads it, so operators get a number.
                        return inputValue is string text && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out double number) ? number : inputValue;
                    }
                }
            }

            if (!CdTable.TryParseCellReference(cellRef.Address, out int row, out int col, false))
            {
                // A malformed address yields the string "#NAME?" as a value instead of throwing.
                return "#NAME?"; // Invalid reference format
            }

            CdTableKey key = new CdTableKey(row, col);

            if (table.Cells.TryGetValue(key, out CdTableCell targetCell))
            {
                // A key that is still in the in-progress set means this reference loops back to a
                // cell being evaluated. In that case the literal "#CIRC!" string is returned
                // instead of recursing.
                if (_currentlyCalculating.Contains(key))
                {
                    return "#CIRC!"; // Circular dependency
                }

                // Ensure the referenced cell is evaluated
                if (targetCell.IsFormula && (targetCell.ComputedValue == null || !string.IsNullOrEmpty(targetCell.ErrorMessage)))
                {
                    EvaluateCell(targetCell);
                }
                else if (!targetCell.IsFormula && targetCell.ComputedValue == null && string.IsNullOrEmpty(targetCell.ErrorMessage))
                {
                    // Handle cases where a non-formula cell was set but not yet parsed into its type
                    targetCell.ParseAndSetLiteralValue();
                }


                if (!string.IsNullOrEmpty(targetCell.ErrorMessage))
                {
                    // A cell's error is passed on as its message string, not as a FunctionError.
                    // Operators therefore see a string and produce #VALUE! rather than the
                    // original error.
                    return targetCell.ErrorMessage; // Propagate error
                }
                return targetCell.ComputedValue;
            }

            // Cells that are not found or empty resolve to null.
            return null;
        }

        /// <summary>
        /// Evaluates the value for the provided cell, recursing into dependent cells.
        /// </summary>
        /// <param name="cell">The cell to evaluate.</param>
        public void EvaluateCell(CdTableCell cell)
        {
            if (cell == null)
            {
                return;
            }

            if (!cell.IsFormula)
            {
                cell.ParseAndSetLiteralValue(); // Ensure literal is parsed if not already done
                return;
            }

            // A cell already in the in-progress set gets "#CIRC!" as its computed value, which
            // breaks the recursion.
            if (_currentlyCalculating.Contains(cell.Key))
            {
                cell.ComputedValue = "#CIRC!";
                return; // Break circular dependency
            }

            // The key is added before evaluation and removed in EvaluateFunction's finally block.
            // The set therefore only ever holds cells on the current evaluation path, even when
            // evaluation fails.
            _currentlyCalculating.Add(cell.Key);

            // Remove leading equals
            string formula = cell.Data.Substring(1);

            EvaluateFunction(formula, cell);
        }

        /// <summary>
        /// Tokenizes the provided string formula.
        /// </summary>
        /// <param name="formula">The calculation formula for which to generate tokens.</param>
        /// <returns>A List of Tokens parsed from the provided calculation formula.</returns>
        private List<Token> Tokenize(string formula)
        {
            List<Token> tokens = [];
            // Tokenizer Regex:
            // - FunctionName: Captures function names (e.g., SUM, SIN).
            // - LeftParen: Captures left parenthesis.
            // - CellReference: Handles cell references: SOMECELLREF1, SOMECELLREF2,...SOMECELLREFn.
            // - InputCellReference: Handles cell references on Inputs: INPUT1.SOMECELLREF1, INPUT2.SOMECELLREF2, INPUT1.SOMECELLREFn.
            // - Input: Handles Inputs that aren't Input arrays: INPUT1, INPUT2...INPUTn.
            // - InputArray: Handles inputs that are arrays: INPUT1[1,2], INPUT2[1], INPUT3[1,1]....
            // - Number: Matches integers, decimals, and scientific notation
            // - String Literal: Handles double-quoted and single-quoted strings
            // - Operator: Stricter character-set matching for binary math, ! and logical AND/OR.
            // - RightParen: Captures right parenthesis
            // - Range: Range operator (:)
            // - ArgumentSeparator: Captures comma or semicolon, used for function parameters

            // The Operator group is placed after StringLiteral and before RightParen.
            var tokenPattern = @"(?<FunctionName>[A-Za-z_][A-Za-z0-9_]*)(?=\s*\()|" +   // 1. FunctionName
                               @"(?<LeftParen>\()|" +                                     // 2. LeftParen
                               @"(?<CellReference>[A-Za-z]+[1-9]\d*)|" +                     // 3. CellReference
                               @"(?<InputCellReference>[A-Za-z]+\.[A-Za-z]+[1-9]\d*)|" +  // 4. InputCellReference
                               @"(?<Input>[A-Za-z]+)|" +                                 // 5. Input
                               @"(?<InputArray>[A-Za-z_][A-Za-z0-9_]*\s*\[\s*(?:\d+\s*(?:,\s*\d+\s*)*)\])|" + // 6. InputArray
                               @"(?<Number>\d+\.?\d*(?:[Ee][+-]?\d+)?|\.\d+(?:[Ee][+-]?\d+)?)|" + // 7. Number
                               @"(?<StringLiteral>""[^""]*""|'[^']*')|" + // 8. StringLiteral
                               @"(?<Operator>(?:>=|<=|<>|&&|\|\||[+\-*/%&!]))|" +             // 9. Operator
                               @"(?<RightParen>\))|" +                                    // 10. RightParen
                               @"(?<Range>\:)|" +                                          // 11. Range
                               @"(?<ArgumentSeparator>[;,])";                               // 12. ArgumentSeparator

            foreach (Match match in Regex.Matches(formula, tokenPattern))
            {
                string tokenValue = match.Value;
                Token token = null;
                if (match.Groups["FunctionName"].Success)
                {
                    // Function names are uppercased here. The registry is case-insensitive and
                    // also keyed in uppercase, so both sides agree.
                    token = new Token(TokenType.FunctionName, tokenValue.Trim().ToUpperInvariant());
                }
                else if (match.Groups["LeftParen"].Success)
                {
                    token = new Token(TokenType.LeftParen, tokenValue);
                }
                else if (match.Groups["CellReference"].Success)
                {
                    token = new Token(TokenType.CellReference, tokenValue.ToUpperInvariant());
                }
                else if (match.Groups["InputCellReference"].Success)
                {
                    token = new Token(TokenType.InputCellReference, tokenValue.ToUpperInvariant());
                }
                else if (match.Groups["Input"].Success)
                {
                    token = new Token(TokenType.Input, tokenValue.ToUpperInvariant());
                }
                else if (match.Groups["InputArray"].Success)
                {
                    token = new Token(TokenType.InputArray, tokenValue.ToUpperInvariant());
                }
                else if (match.Groups["Number"].Success)
                {
                    // Numbers are parsed with the invariant culture, so "." is always the decimal
                    // separator regardless of locale.
                    if (double.TryParse(tokenValue, NumberStyles.Any, CultureInfo.InvariantCulture, out double num))
                    {
                        token = new Token(TokenType.Number, tokenValue, num);
                    }
                    else
                    {
                        throw new FormulaException("#VALUE!", "Invalid number format (regex mismatch?): " + tokenValue);
                    }
                }
                else if (match.Groups["StringLiteral"].Success)
                {
                    // Remove surrounding quotes
                    string literalContent = tokenValue.Substring(1, tokenValue.Length - 2);
                    // The parsed value holds the text without quotes. Quotes cannot be escaped
                    // inside a literal.
                    token = new Token(TokenType.StringLiteral, tokenValue, literalContent);
                }
                else if (match.Groups["Operator"].Success) // Handles !, && and || as well
                {
                    token = new Token(TokenType.Operator, tokenValue);
                }
                else if (match.Groups["Range"].Success)
                {
                    token = new Token(TokenType.Range, tokenValue);
                }
                else if (match.Groups["RightParen"].Success)
                {
                    token = new Token(TokenType.RightParen, tokenValue);
                }
                else if (match.Groups["ArgumentSeparator"].Success)
                {
                    token = new Token(TokenType.ArgumentSeparator, tokenValue);
                }
                else
                {
                    // This should ideally not be reached if the regex is comprehensive
                    // and the initial clean-up is effective.
                    throw new FormulaException("#SYNTAX!", "Unrecognized token sequence near: " + tokenValue);
                }

                if (token != null)
                {
                    tokens.Add(token);
                }
            }
            return tokens;
        }

        /// <summary>
        /// Evaluates the provided string formula.
        /// </summary>
        /// <param name="formula">The calculation formula to evaluate.</param>
        /// <param name="cell">The cell for which to evaluate the formula.</param>
        private void EvaluateFunction(string formula, CdTableCell cell)
        {
            try
            {
                // Region: Tokenize the formula
                List<Token> tokens = Tokenize(formula);
                // Region: Convert infix to RPN (Shunting Yard) and validate arguments
                List<Token> rpn = ConvertToRPN(tokens);
                // Region: Evaluate RPN these are all error-free and properly sequenced tokens
                // Throw FormulaExceptions here for errors.
                var results = EvaluateRPN(rpn, cell);
                
                if (results is FunctionError error)
                {
                    cell.ErrorMessage = error.Name;
                }
                else
                {
                    // A formula made of a single bare reference leaves a CellReference on the
                    // stack, so that reference is resolved to a value here.
                    if (results is CellReference tokenRef)
                    {
                        results = ResolveCellValue(tokenRef, cell.Key);
                    }
                    cell.ComputedValue = results;
                    cell.ErrorMessage = null;
                }
            }
            catch (FormulaException fe)
            {
                // A FormulaException message, such as "#SYNTAX!", becomes the cell error. Any
                // other exception is reported only as "#ERROR!".
                cell.ErrorMessage = fe.Message;
            }
            catch (Exception)
            {
                cell.ErrorMessage = $"#ERROR!"; // General error
            }
            finally
            {
                // Removing the key here on every path prevents a failed cell from being reported
                // as circular later in the same pass.
                _currentlyCalculating.Remove(cell.Key);
            }
        }

        /// <summary>
        /// Evaluates the provided string formula.
        /// </summary>
        /// <param name="formula">The calculation formula to evaluate.</param>
        /// <returns>An object containing the result of the formula evaluation.</returns>
        public object EvaluateFunction(string formula)
        {
            if (string.IsNullOrEmpty(formula))
            {
                // An empty formula returns the flattened inputs joined with "; ".
                return string.Join("; ", CalculationEngine.GetTypedItemsArray(_inputs));
            }
            // The key (-1, -1) does not match any table cell, which lets free-standing formulas
            // use the same per-cell path.
            CdTableCell dummyCell = new(new CdTableKey(-1, -1));
            // If the whole formula is a function name, that function is called directly with every
            // input value flattened as its arguments.
            if (functions.ContainsKey(formula))
            {
                object value = functions[formula].Execute(CalculationEngine.GetTypedItemsArray(_inputs), this, dummyCell.Key);
                dummyCell.ComputedValue = value;
            }
            else
            {
                EvaluateFunction(formula, dummyCell);
            }
            // A formula that fails gives its error message, as a referenced cell's error is passed on.
            return dummyCell.ErrorMessage ?? dummyCell.ComputedValue;
        }

        public static object[] GetTypedItemsArray(Dictionary<string, object> inputs)
        {
            List<object> items = new List<object>(inputs.Count);
            foreach (var inputValue in inputs)
            {
                var value = inputValue.Value;
                // A value whose text parses as a number is added as a double, so a numeric string
                // input reaches functions as a number. This parse uses the current culture, unlike
                // the tokenizer, which uses the invariant culture.
                if (double.TryParse(value.ToString(), out double numberValue))
                {
                    items.Add(numberValue);
                }
                else if (value is CdTable cdTable)
                {
                    // A table input is flattened into its non-null computed values, keyed by
                    // column and row so that two cells never collide; the keys are then dropped,
                    // and only the values reach the result.
                    items.AddRange(GetTypedItemsArray(cdTable.Cells.Where(x => x.Value?.ComputedValue != null).ToDictionary(x => x.Key.ColumnIndex.ToString() + "_" + x.Key.RowIndex.ToString(), y => y.Value.ComputedValue)));
                }
                else if (value is Array array)
                {
                    // Each array element is kept as a number when its text parses as one;
                    // otherwise it is kept as it is, and a null element stays null.
                    foreach (object itemValue in array)
                    {
                        string itemValueString = itemValue?.ToString() ?? "";
                        if (double.TryParse(itemValueString, out double itemValueNumber))
                        {
                            items.Add(itemValueNumber);
                        }
                        else
                        {
                            items.Add(itemValue);
                        }
                    }
                }
                else
                {
                    items.Add(value);
                }
            }
            return items.ToArray();
        }
    }
}
