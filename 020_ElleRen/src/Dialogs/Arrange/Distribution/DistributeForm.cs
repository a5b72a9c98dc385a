/*
 * Lets the user pick one of eight distribution modes for a list of diagram elements and, on OK,
 * wraps that choice in a DistributeCommand. The modes are split into a horizontal group and a
 * vertical group, each offering same spacing or alignment by one edge or the centre. Each radio
 * button maps to exactly one DistributeType in okButton_Click. The resulting command is exposed
 * through Result for the caller to run once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.Base;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Arrange.Distribution {
    public partial class DistributeForm : DialogForm {
        /// <summary>
        /// Comes from the constructor and is passed unchanged into whichever command is built.
        /// </summary>
        private readonly List<IConcreteDiagramElement> elements;
        private Command result;
        private void okButton_Click(object sender, EventArgs e) {
            if (elements != null) {
                Command retVal = null;
                // The buttons are tested in a fixed order and the first checked one wins. If none
                // is checked, retVal stays null and Result ends up null even though the dialog
                // closes with OK.
                if (this.horizontalSameSpaceRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.HorizontalSameSpaces);
                } else if (this.horizontalLeftRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.HorizontalLeft);
                } else if (this.horizontalCenterRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.HorizontalCenter);
                } else if (this.horizontalRightRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.HorizontalRight);
                } else if (this.verticalSameSpacesRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.VerticalSameSpaces);
                } else if (this.verticalTopRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.VerticalTop);
                } else if (this.verticalCenterRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.VerticalCenter);
                } else if (this.verticalBottomRadioButton.Checked) {
                    retVal = new DistributeCommand(this.elements, DistributeType.VerticalBottom);
                }
                // Assigned only when elements is non-null, so a null list leaves Result at its
                // earlier value, which is null unless OK was clicked before.
                this.result = retVal;
            }
        }
        /// <summary>
        /// Null after Cancel, with a null element list, or when no radio button was checked.
        /// </summary>
        public Command Result {
            get { return result; }
            private set { result = value; }
        }
        public DistributeForm(List<IConcreteDiagramElement> items) {
            InitializeComponent();
            elements = items;
        }
        public override string LocalizedFormName {
            get { return "Distribute"; }
        }
    }
}
