/*
 * Button on a context toolbar that holds its parent toolbar, text, icon, bounds and whether a line
 * break follows it. It can execute a command from the given arguments, handle a click, and draw
 * itself with or without hover.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using GarreTix.Common.Commands;

namespace ElleRen.DiagramControl
{
    public interface IContextToolbarButton
    {
        ElleRen.ContextToolbar ParentToolbar { get; set; }
        string Text { get; set; }
        Image Icon { get; set; }
        Rectangle Bounds { get; set; }
        bool BreakLineAfter { get; set; }

        Command Execute(params CommandArgument[] arguments);
        
        bool Click();
        void Draw(PaintEventArgs e, bool isHover);             
    }
}
