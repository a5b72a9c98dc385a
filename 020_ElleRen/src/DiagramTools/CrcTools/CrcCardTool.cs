/*
 * Places CRC cards. A new card gets the project's default name and a generated id, and
 * SetDefaultSize sizes it because it starts from empty bounds. GetDefaultCommand then moves it to
 * the given location and wraps it in a CreateCommand for the current diagram.
 */
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Drawing.DrawItems;
using ElleRen.TemporaryTools;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.DiagramTools.CrcTools {
    public class CrcCardTool : DiagramItemTool {

        public CrcCardTool(SimDiagramControl control)
            : base(control) {
        }

        public override ConcreteDiagramItem CreateNewItem() {
            ConcreteCrcCard item = (ConcreteCrcCard)(new CrcCard(Control.Project, Control.Project.GetDefaultName(typeof(CrcCard), ""), Control.Project.GenerateUniqueId(true))).GetConcreteItem(RectangleF.Empty);
            item.SetDefaultSize();
            return item;
        }

        /// <summary>
        /// overItem is not used. Project visibility is taken from the
        /// DefaultElementProjectVisibility setting.
        /// </summary>
        public override Command GetDefaultCommand(PointF location, ConcreteDiagramItem overItem) {
            ConcreteDiagramItem item = CreateNewItem();
            item.Location = location;
            return new CreateCommand(item, Control.Diagram, Properties.Settings.Default.DefaultElementProjectVisibility);
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteCrcCard);
        }

        public override Type GetElementType() {
            return typeof(CrcCard);
        }
    }
}
