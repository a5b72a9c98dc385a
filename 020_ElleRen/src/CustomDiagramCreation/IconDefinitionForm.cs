/*
 * Lets the user edit an IconDefinition in a modal dialog. The constructor copies the given
 * definition into the controls, and pressing OK builds a new IconDefinition from them, which
 * callers read through the IconDefinition property. The icon's look is either a shape chosen in a
 * GraphicsForm or a bitmap loaded from a file. Placement is an absolute pixel or relative
 * percentage offset plus a horizontal and vertical alignment, and size is either absolute pixels
 * or a percentage. A shared changed flag is raised only by user actions, and closing without OK
 * while it is set asks for confirmation first.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core.CustomDiagramming;
using System.Drawing;
using ElleRen.Core.CustomGraphics;
using GarreTix.Controls.Base;
using ElleRen.Dialogs.Lists;
using GarreTix.Localization;
using ElleRen.Utils;
using ValueType = ElleRen.Core.CustomDiagramming.ValueType;

namespace ElleRen.CustomDiagramCreation
{
    public partial class IconDefinitionForm : DialogForm
    {
        #region Properties
        public override string LocalizedFormName
        {
            get { return "IconDefinitionForm"; }
        }

        /// <summary>
        /// Before OK this is the definition passed to the constructor. okButton_Click replaces it
        /// with a new instance, so this form never modifies the passed object.
        /// </summary>
        private IconDefinition iconDefinition;
        /// <summary>
        /// Set only by handlers that react to the user (focused controls or browse dialogs), so
        /// values loaded by BindData do not count as edits; OnFormClosing reads it.
        /// </summary>
        private bool changed;
        /// <summary>
        /// The last bitmap and shape chosen are both kept even while the other radio button is
        /// selected, so switching back restores the earlier choice. GetIconDefinition copies only
        /// the one whose radio button is checked.
        /// </summary>
        private Image selectedBitmap;
        private Graphic selectedShape;

        public IconDefinition IconDefinition
        {
            get
            {
                return iconDefinition;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first so the controls exist when BindData fills them.
        /// iconDefinition must not be null, because BindData reads its members without checks.
        /// </summary>
        public IconDefinitionForm(IconDefinition iconDefinition) : base()
        {
            InitializeComponent();
            this.iconDefinition = iconDefinition;
            BindData();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Relative values are stored as fractions and shown as percentages, e.g. a LocationOffsetX
        /// of 0.25 shows as 25.0. The designer checks the absolute, shape, left and top buttons by
        /// default, so each branch only needs to check the non-default choice. Assigning a Value
        /// outside a NumericUpDown's range throws. Absolute offsets allow -5000..5000, absolute
        /// sizes 0..5000, and the relative fields keep NumericUpDown's default 0..100, so a
        /// relative 1.5 (150) throws here.
        /// </summary>
        private void BindData()
        {
            if (iconDefinition.LocationOffsetType == ValueType.Absolute)
            {
                absoluteOffsetXUpDown.Value = (decimal)iconDefinition.LocationOffsetX;
                absoluteOffsetYUpDown.Value = (decimal)iconDefinition.LocationOffsetY;
            }
            else if(iconDefinition.LocationOffsetType == ValueType.Relative)
            {
                relativeOffsetXUpDown.Value = (decimal)(iconDefinition.LocationOffsetX * 100);
                relativeOffsetYUpDown.Value = (decimal)(iconDefinition.LocationOffsetY * 100);
                relativeOffsetRadioButton.Checked = true;
            }

            if (iconDefinition.SizeType == ValueType.Absolute)
            {
                absoluteWidthUpDown.Value = (decimal)iconDefinition.Width;
                absoluteHeightUpDown.Value = (decimal)iconDefinition.Height;
            }
            else if(iconDefinition.SizeType == ValueType.Relative)
            {
                relativeWidthUpDown.Value = (decimal)(iconDefinition.Width * 100);
                relativeHeightUpDown.Value = (decimal)(iconDefinition.Height * 100);
                relativeRadioButton.Checked = true;
            }

            // The shape check runs after this one, and both radio buttons share one group box. A
            // definition with both an image and a shape therefore ends up with the shape option
            // checked.
            if (iconDefinition.Image != null)
            {
                selectedBitmap = iconDefinition.Image;
                customBitmapRadioButton.Checked = true;
            }
            
            if (iconDefinition.Shape != null)
            {
                selectedShape = iconDefinition.Shape;
                customShapeRadioButton.Checked = true;
            }

            // Vertical middle maps to Alignment.Center. If a value matches none of the three,
            // every button in that panel stays unchecked, and GetIconDefinition then assigns no
            // alignment for that axis.
            leftAlignmentRadioButton.Checked = (iconDefinition.HorizontalAlignment == Alignment.Left);
            centerAlignmentRadioButton.Checked = (iconDefinition.HorizontalAlignment == Alignment.Center);
            rightAlignmentRadioButton.Checked = (iconDefinition.HorizontalAlignment == Alignment.Right);
            topAlignmentRadioButton.Checked = (iconDefinition.VerticalAlignment == Alignment.Top);
            middleAlignmentRadioButton.Checked = (iconDefinition.VerticalAlignment == Alignment.Center);
            bottomAlignmentRadioButton.Checked = (iconDefinition.VerticalAlignment == Alignment.Bottom);
        }
        #endregion

        #region Events
        private void IconDefinitionForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking Focused keeps Checked changes made in code, such as those from BindData, from
        /// counting as user edits. The same test guards every handler below.
        /// </summary>
        private void rightAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (rightAlignmentRadioButton.Focused)
            {
                changed = true;
            }
        }

        private void centerAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (centerAlignmentRadioButton.Focused)
            {
                changed = true;
            }
        }

        private void leftAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (leftAlignmentRadioButton.Focused)
            {
                changed = true;
            }
        }

        private void browseShapeButton_Click(object sender, EventArgs e)
        {
            // Only an OK result applies the chosen graphic. Cancelling leaves the current shape
            // and the changed flag as they were.
            GraphicsForm gf = new GraphicsForm(true);
            if (gf.ShowDialog(this) == DialogResult.OK)
            {
                SetShape(gf.Graphic);
                changed = true;
            }
        }

        /// <summary>
        /// A null shape clears the name box but leaves the radio buttons alone. A non-null shape
        /// also selects the shape option.
        /// </summary>
        private void SetShape(Graphic shape)
        {
            selectedShape = shape;
            if (shape != null)
            {
                shapePathTextBox.Text = shape.Name;
                customShapeRadioButton.Checked = true;
            }
            else
            {
                shapePathTextBox.Text = "";
            }
        }

        private void browseBitmapButton_Click(object sender, EventArgs e)
        {
            string fileName = null;
            // A null image means nothing was chosen, so the current bitmap and the changed flag
            // stay as they are. fileName is used only as the text of the read-only box.
            Image image = DialogUtils.OpenImageDialog(this, out fileName);
            if (image != null)
            {
                SetBitmap(image, fileName);
                changed = true;
            }
        }

        private void SetBitmap(Image image, string fileName)
        {
            selectedBitmap = image;
            if (image != null)
            {
                imagePathTextBox.Text = fileName;
                customBitmapRadioButton.Checked = true;
            }
            else
            {
                imagePathTextBox.Text = "";
            }
        }

        /// <summary>
        /// okButton's DialogResult is OK, so the dialog closes after this click and OnFormClosing
        /// skips the discard prompt.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            iconDefinition = GetIconDefinition();
        }

        /// <summary>
        /// Builds a new object from the controls instead of editing the stored one; the local name
        /// hides the field. Only one appearance radio button can be checked, so at most one of
        /// Shape and Image is set. Percentages are divided in decimal before the float cast, e.g.
        /// 12.5 becomes 0.125.
        /// </summary>
        private IconDefinition GetIconDefinition()
        {
            IconDefinition iconDefinition = new IconDefinition();

            if (customShapeRadioButton.Checked == true)
            {
                iconDefinition.Shape = selectedShape;
            }
            else
            {
                iconDefinition.Shape = null;
            }
            if (customBitmapRadioButton.Checked == true)
            {
                iconDefinition.Image = selectedBitmap;
            }
            else
            {
                iconDefinition.Image = null;
            }
            if (absoluteOffsetRadioButton.Checked == true)
            {
                iconDefinition.LocationOffsetType = ValueType.Absolute;
                iconDefinition.LocationOffsetX = (float)absoluteOffsetXUpDown.Value;
                iconDefinition.LocationOffsetY = (float)absoluteOffsetYUpDown.Value;
            }
            else if (relativeOffsetRadioButton.Checked == true)
            {
                iconDefinition.LocationOffsetType = ValueType.Relative;
                iconDefinition.LocationOffsetX = (float)(relativeOffsetXUpDown.Value / 100m);
                iconDefinition.LocationOffsetY = (float)(relativeOffsetYUpDown.Value / 100m);
            }
            if (absoluteRadioButton.Checked == true)
            {
                iconDefinition.SizeType = ValueType.Absolute;
                iconDefinition.Width = (float)absoluteWidthUpDown.Value;
                iconDefinition.Height = (float)absoluteHeightUpDown.Value;
            }
            else if (relativeRadioButton.Checked == true)
            {
                iconDefinition.SizeType = ValueType.Relative;
                iconDefinition.Width = (float)(relativeWidthUpDown.Value / 100m);
                iconDefinition.Height = (float)(relativeHeightUpDown.Value / 100m);
            }

            if (leftAlignmentRadioButton.Checked == true)
            {
                iconDefinition.HorizontalAlignment = Alignment.Left;
            }
            else if (centerAlignmentRadioButton.Checked == true)
            {
                iconDefinition.HorizontalAlignment = Alignment.Center;
            }
            else if (rightAlignmentRadioButton.Checked == true)
            {
                iconDefinition.HorizontalAlignment = Alignment.Right;
            }

            if (topAlignmentRadioButton.Checked == true)
            {
                iconDefinition.VerticalAlignment = Alignment.Top;
            }
            else if (middleAlignmentRadioButton.Checked == true)
            {
                iconDefinition.VerticalAlignment = Alignment.Center;
            }
            else if (bottomAlignmentRadioButton.Checked == true)
            {
                iconDefinition.VerticalAlignment = Alignment.Bottom;
            }

            return iconDefinition;
        }

        /// <summary>
        /// Selecting the shape or bitmap option by hand counts as an edit, even before any graphic
        /// or file has been chosen.
        /// </summary>
        private void customShapeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (customShapeRadioButton.Focused)
            {
                changed = true;
            }
        }

        private void customBitmapRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (customBitmapRadioButton.Focused)
            {
                changed = true;
            }
        }

        private void topAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (topAlignmentRadioButton.Focused)
            {
                changed = true;
            }
        }

        private void middleAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (middleAlignmentRadioButton.Focused)
            {
                changed = true;
            }
        }

        private void bottomAlignmentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (bottomAlignmentRadioButton.Focused)
            {
                changed = true;
            }
        }

        /// <summary>
        /// Typing or spinning in a focused box marks a change; values assigned by BindData do not.
        /// </summary>
        private void absoluteOffsetXUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (absoluteOffsetXUpDown.Focused)
            {
                changed = true;
            }
        }

        private void absoluteOffsetYUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (absoluteOffsetYUpDown.Focused)
            {
                changed = true;
            }
        }

        private void relativeOffsetXUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (relativeOffsetXUpDown.Focused)
            {
                changed = true;
            }
        }

        private void relativeOffsetYUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (relativeOffsetYUpDown.Focused)
            {
                changed = true;
            }
        }

        private void absoluteWidthUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (absoluteWidthUpDown.Focused)
            {
                changed = true;
            }
        }

        private void absoluteHeightUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (absoluteHeightUpDown.Focused)
            {
                changed = true;
            }
        }

        private void relativeWidthUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (relativeWidthUpDown.Focused)
            {
                changed = true;
            }
        }

        private void relativeHeightUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (relativeHeightUpDown.Focused)
            {
                changed = true;
            }
        }
        #endregion

        /// <summary>
        /// Every close other than OK reaches this check, including the Cancel button, Escape
        /// through CancelButton, and the window's close box. If the user has made changes and
        /// answers anything but Yes, the close is cancelled. DialogResult is reset to None so the
        /// form stays open and a later close is judged afresh.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                if (changed == true)
                {
                    if (Localizer.Instance.ShowLocalizedMessageBox("CloseCustomDiagramIconDefinition",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        this.DialogResult = DialogResult.None;
                    }
                }
            }
            base.OnFormClosing(e);
        }
    }
}
