using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UmlObjects.Serializers
{
    /// <summary>
    /// Maps ParameterDirectionType to its saved text ("in", "out", "inout", "return") and back;
    /// NotSpecified has no text, and null or unknown text reads back as NotSpecified.
    /// </summary>
    public static class ParameterDirectionSerializer
    {
        public static string ToString(ParameterDirectionType value)
        {
            return OperationParameter.DirectionToText(value);
        }

        public static ParameterDirectionType FromString(string value)
        {
            switch (value)
            {
                case "in":
                    return ParameterDirectionType.In;
                case "out":
                    return ParameterDirectionType.Out;
                case "inout":
                    return ParameterDirectionType.InOut;
                case "return":
                    return ParameterDirectionType.Return;
                default:
                    return ParameterDirectionType.NotSpecified;
            }
        }
    }
}
