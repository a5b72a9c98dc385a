/*
 * Tag object that ToolStripBuilder attaches to each button, menu item and drop-down it builds,
 * linking the control to its provider, UIActionDefinition and name.
 */
using GarreTix.Common.Utils;
using GarreTix.Ribbon.UIActions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.RibbonDefinition;
using ElleRen.RibbonDefinition.StateUpdaters;
using ElleRen.Themes;
using System.Collections.Generic.Extensions;
using System.Windows.Forms;

namespace ElleRen.ClassicMenu
{
    public class StaticItem
    {
        public IApplicationCommandProcessorProvider Provider { get; set; }
        /// <summary>
        /// Null for a drop-down menu built without a command.
        /// </summary>
        public UIActionDefinition Definition { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Only the constructor sets this, and every ToolStripBuilder call shown passes false.
        /// </summary>
        public bool IsContextPart { get; private set; }
        public bool IsDisabledInCurrentEdition { get; set; }

        public StaticItem(IApplicationCommandProcessorProvider provider, UIActionDefinition definition, string name, bool isContextPart)
        {
            Name = name;
            Definition = definition;
            Provider = provider;
            IsContextPart = isContextPart;
        }
    }
}
