/*
 * Target .NET framework versions for the assembly picker.
 */
namespace ElleRen.Core.CommonControls.AssemblyPicker
{
    public enum Framework
    {
        DotNet3_5,
        DotNet4
    }
}
