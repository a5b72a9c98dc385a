using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting.SourceCodes;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the source code of one section of one language of a source code owner; undo gives back
    /// the code it had when the command ran.
    /// </summary>
    public class SetSourceCodeCommand : SetPropertyCommand<ISourceCodeOwner, string>
    {
        private readonly string language;
        private readonly string section;

        public SetSourceCodeCommand(ISourceCodeOwner owner, string language, string section, string sourceCode)
            : base(owner, sourceCode)
        {
            this.language = language;
            this.section = section;
        }

        protected override string Value
        {
            get { return Item.GetSourceCode(language, section); }
            set { Item.SetSourceCode(language, section, value); }
        }
    }
}
