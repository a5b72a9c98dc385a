namespace ElleRen.Core.Commands.Glossary
{
    /// <summary>
    /// A command that changes the project's glossary, after which the glossary window shows it anew.
    /// </summary>
    public interface IGlossaryCommand
    {
    }
}
