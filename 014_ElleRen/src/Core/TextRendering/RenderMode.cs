/*
 * Lists the draft and print-layout render modes. Both are marked with EnumMember, so
 * DataContractSerializer writes them by name.
 */
using System.Runtime.Serialization;

namespace ElleRen.Core.TextRendering
{
    public enum RenderMode
    {
        [EnumMemberAttribute]
        Draft,
        [EnumMemberAttribute]
        PrintLayout
    }
}
