
namespace ElleRen.Core.DiagramItems.DecisionTable
{
    public enum DecisionTableValueOperator { Equals = 0, LessThan, LessOrEquals, GreaterThan, GreaterOrEquals, NotEquals, Contains }
    public enum DecisionTableValueType { YesNo = 0, YesNoUnknown, Number, Date, Time, Text, EnumerationReference, CustomValues, Boolean = YesNo, YesNoType = YesNo, Numeric = Number, Custom = CustomValues, CustomChoice = CustomValues }




}
