namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// Maps ParameterDirectionType to its saved text (the UML keywords in, out, inout, return)
    /// and back; a direction that is not specified has the empty text.
    /// </summary>
    public static class ParameterDirectionSerializer
    {
        public static string ToString(ParameterDirectionType value)
        {
            return OperationParameter.DirectionToText(value) ?? "";
        }

        /// <summary>
        /// Null, empty or unknown text gives NotSpecified.
        /// </summary>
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
