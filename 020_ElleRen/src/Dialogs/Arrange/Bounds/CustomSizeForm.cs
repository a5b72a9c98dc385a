/*
 * Collects a size change for a list of diagram elements in one of three modes: a single inflate
 * amount, four per-side amounts, or a width and height. It turns the selected mode into a layout
 * Command held in Result. Typing in a focused box selects that box's mode, and the inflate,
 * deflate, width and height boxes also fill the related boxes with matching values. The OK click
 * builds the command before the dialog closes. Callers read Result afterwards, and the form itself
 * never executes it.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;
using GarreTix.Controls.Base;
using ElleRen.Core.Localization;

namespace ElleRen.Dialogs.Arrange.Bounds
{
    public class CustomSizeForm : DialogForm
    {
        /// <summary>
        /// Elements the command will act on, as passed to the constructor. When null, OK builds no
        /// command.
        /// </summary>
        private List<IConcreteDiagramElement> items;
        /// <summary>
        /// Stays null after Cancel, when items is null, or when no mode radio button was ever
        /// checked.
        /// </summary>
        private Command result = null;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox bottomTextBox;
        private System.Windows.Forms.Label bottomLabel;
        private System.Windows.Forms.TextBox leftTextBox;
        private System.Windows.Forms.Label leftLabel;
        private System.Windows.Forms.TextBox topTextBox;
        private System.Windows.Forms.Label topLabel;
        private System.Windows.Forms.TextBox rightTextBox;
        private System.Windows.Forms.Label rightLabel;
        private System.Windows.Forms.TextBox deflateTextBox;
        private System.Windows.Forms.Label deflateLabel;
        private System.Windows.Forms.TextBox inflateTextBox;
        private System.Windows.Forms.Label inflateLabel;
        private System.Windows.Forms.TextBox heightTextBox;
        private System.Windows.Forms.Label heightLabel;
        private System.Windows.Forms.TextBox widthTextBox;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.RadioButton widthHeightRadioButton;
        private System.Windows.Forms.RadioButton sidesRadioButton;
        private System.Windows.Forms.RadioButton generalRadioButton;

        /// <summary>
        /// Only okButton_Click sets this, so callers should treat null as "nothing to do".
        /// </summary>
        public Command Result
        {
            get
            {
                return result;
            }
            private set
            {
                result = value;
            }
        }

        public CustomSizeForm(List<IConcreteDiagramElement> items)
        {
            this.InitializeComponent();
            this.items = items;
        }

        /// <summary>
        /// okButton has DialogResult.OK, so the form closes after this handler runs. The command
        /// must therefore be built here, not later.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (items != null)
            {
                // Only the checked radio button's boxes are read. Values left in the other boxes
                // by the sync handlers are ignored.
                if (generalRadioButton.Checked)
                {
                    result = new InflateBoundsCommand((IEnumerable<IConcreteDiagramElement>)items, Parsers.ParseFloat(inflateTextBox.Text, 0));
                }
                else if (sidesRadioButton.Checked)
                {
                    // Values are passed in the order left, right, top, bottom, which differs from
                    // the order the boxes appear on screen (left, right, top, bottom by position,
                    // but sides grouped under one button).
                    result = new ResizeCommand(
                        items,
                        Parsers.ParseFloat(leftTextBox.Text, 0),
                        Parsers.ParseFloat(rightTextBox.Text, 0),
                        Parsers.ParseFloat(topTextBox.Text, 0),
                        Parsers.ParseFloat(bottomTextBox.Text, 0));
                }
                else if (widthHeightRadioButton.Checked)
                {
                    // Width and height go in as one SizeF, not as four separate sides.
                    result = new InflateBoundsCommand(items, new SizeF(
                        Parsers.ParseFloat(widthTextBox.Text, 0),
                        Parsers.ParseFloat(heightTextBox.Text, 0)));
                }
            }
        }

        /// <summary>
        /// Inflate is the master of the general mode. It mirrors its value into deflate as the
        /// negation, into width and height as-is, and into every side as half.
        /// </summary>
        private void inflateTextBox_TextChanged(object sender, EventArgs e)
        {
            // Only user typing passes this check. Text set by another handler lands in a box
            // without focus, so it raises TextChanged there without changing the mode or cascading
            // back.
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.generalRadioButton.Checked = true;
                // Example: inflate "10" gives deflate "-10", width and height "10", and each side
                // "5".
                this.deflateTextBox.Text = (-Parsers.ParseFloat(this.inflateTextBox.Text, 0)).ToString();
                double size = Parsers.ParseFloat(this.inflateTextBox.Text, 0);
                this.widthTextBox.Text = size.ToString();
                this.heightTextBox.Text = size.ToString();
                // Halved because a width change is split across the left and right sides, and a
                // height change across top and bottom.
                double sides = size / 2;
                this.leftTextBox.Text = sides.ToString();
                this.rightTextBox.Text = sides.ToString();
                this.topTextBox.Text = sides.ToString();
                this.bottomTextBox.Text = sides.ToString();
            }
        }

        /// <summary>
        /// Mirror of the inflate handler with the sign flipped. Example: deflate "4" gives inflate
        /// "-4", width and height "-4", and each side "-2".
        /// </summary>
        private void deflateTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.generalRadioButton.Checked = true;
                this.inflateTextBox.Text = (-Parsers.ParseFloat(this.deflateTextBox.Text, 0)).ToString();
                double size = -Parsers.ParseFloat(this.deflateTextBox.Text, 0);
                this.widthTextBox.Text = size.ToString();
                this.heightTextBox.Text = size.ToString();
                double sides = size / 2;
                this.leftTextBox.Text = sides.ToString();
                this.rightTextBox.Text = sides.ToString();
                this.topTextBox.Text = sides.ToString();
                this.bottomTextBox.Text = sides.ToString();
            }
        }

        /// <summary>
        /// Updates only left and right, each to half the width. For example, a width of "8" gives
        /// "4" for both sides. Inflate and deflate are not touched.
        /// </summary>
        private void widthTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.widthHeightRadioButton.Checked = true;
                double outerSizeHorizontal = Parsers.ParseFloat(this.widthTextBox.Text, 0) / 2;
                this.leftTextBox.Text = outerSizeHorizontal.ToString();
                this.rightTextBox.Text = outerSizeHorizontal.ToString();
            }
        }

        /// <summary>
        /// Same as the width handler for the vertical axis. A height of "6" puts "3" in top and
        /// bottom.
        /// </summary>
        private void heightTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.widthHeightRadioButton.Checked = true;
                double outerSizeVertical = Parsers.ParseFloat(this.heightTextBox.Text, 0) / 2;
                this.topTextBox.Text = outerSizeVertical.ToString();
                this.bottomTextBox.Text = outerSizeVertical.ToString();
            }
        }

        /// <summary>
        /// The side boxes derive nothing. They only select the sides mode so that OK reads all four
        /// of them.
        /// </summary>
        private void leftTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.sidesRadioButton.Checked = true;
            }
        }

        private void rightTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.sidesRadioButton.Checked = true;
            }
        }

        private void topTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.sidesRadioButton.Checked = true;
            }
        }

        private void bottomTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox && ((TextBox)sender).Focused)
            {
                this.sidesRadioButton.Checked = true;
            }
        }

        private void heightLabel_Click(object sender, EventArgs e)
        {

        }

        private void widthLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns a fixed name equal to the form's designer Name.
        /// </summary>
        public override string LocalizedFormName
        {
            get
            {
                return "CustomSizeForm";
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        #region Disposal
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it has been set. The base call below then releases
            // the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
        #endregion
        #region InitializeComponent()
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.bottomTextBox = new System.Windows.Forms.TextBox();
            this.bottomLabel = new System.Windows.Forms.Label();
            this.leftTextBox = new System.Windows.Forms.TextBox();
            this.leftLabel = new System.Windows.Forms.Label();
            this.topTextBox = new System.Windows.Forms.TextBox();
            this.topLabel = new System.Windows.Forms.Label();
            this.rightTextBox = new System.Windows.Forms.TextBox();
            this.rightLabel = new System.Windows.Forms.Label();
            this.heightTextBox = new System.Windows.Forms.TextBox();
            this.heightLabel = new System.Windows.Forms.Label();
            this.widthTextBox = new System.Windows.Forms.TextBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.inflateTextBox = new System.Windows.Forms.TextBox();
            this.inflateLabel = new System.Windows.Forms.Label();
            this.deflateTextBox = new System.Windows.Forms.TextBox();
            this.deflateLabel = new System.Windows.Forms.Label();
            this.widthHeightRadioButton = new System.Windows.Forms.RadioButton();
            this.sidesRadioButton = new System.Windows.Forms.RadioButton();
            this.generalRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(230, 315);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(149, 315);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // bottomTextBox
            // 
            this.bottomTextBox.Location = new System.Drawing.Point(151, 194);
            this.bottomTextBox.Name = "bottomTextBox";
            this.bottomTextBox.Size = new System.Drawing.Size(154, 20);
            this.bottomTextBox.TabIndex = 7;
            this.bottomTextBox.TextChanged += new System.EventHandler(this.bottomTextBox_TextChanged);
            // 
            // bottomLabel
            // 
            this.bottomLabel.AutoSize = true;
            this.bottomLabel.Location = new System.Drawing.Point(41, 197);
            this.bottomLabel.Name = "bottomLabel";
            this.bottomLabel.Size = new System.Drawing.Size(54, 13);
            this.bottomLabel.TabIndex = 19;
            this.bottomLabel.Text = "##Bottom";
            // 
            // leftTextBox
            // 
            this.leftTextBox.Location = new System.Drawing.Point(151, 116);
            this.leftTextBox.Name = "leftTextBox";
            this.leftTextBox.Size = new System.Drawing.Size(154, 20);
            this.leftTextBox.TabIndex = 4;
            this.leftTextBox.TextChanged += new System.EventHandler(this.leftTextBox_TextChanged);
            // 
            // leftLabel
            // 
            this.leftLabel.AutoSize = true;
            this.leftLabel.Location = new System.Drawing.Point(41, 119);
            this.leftLabel.Name = "leftLabel";
            this.leftLabel.Size = new System.Drawing.Size(39, 13);
            this.leftLabel.TabIndex = 17;
            this.leftLabel.Text = "##Left";
            // 
            // topTextBox
            // 
            this.topTextBox.Location = new System.Drawing.Point(151, 168);
            this.topTextBox.Name = "topTextBox";
            this.topTextBox.Size = new System.Drawing.Size(154, 20);
            this.topTextBox.TabIndex = 6;
            this.topTextBox.TextChanged += new System.EventHandler(this.topTextBox_TextChanged);
            // 
            // topLabel
            // 
            this.topLabel.AutoSize = true;
            this.topLabel.Location = new System.Drawing.Point(41, 171);
            this.topLabel.Name = "topLabel";
            this.topLabel.Size = new System.Drawing.Size(40, 13);
            this.topLabel.TabIndex = 15;
            this.topLabel.Text = "##Top";
            // 
            // rightTextBox
            // 
            this.rightTextBox.Location = new System.Drawing.Point(151, 142);
            this.rightTextBox.Name = "rightTextBox";
            this.rightTextBox.Size = new System.Drawing.Size(154, 20);
            this.rightTextBox.TabIndex = 5;
            this.rightTextBox.TextChanged += new System.EventHandler(this.rightTextBox_TextChanged);
            // 
            // rightLabel
            // 
            this.rightLabel.AutoSize = true;
            this.rightLabel.Location = new System.Drawing.Point(41, 145);
            this.rightLabel.Name = "rightLabel";
            this.rightLabel.Size = new System.Drawing.Size(46, 13);
            this.rightLabel.TabIndex = 13;
            this.rightLabel.Text = "##Right";
            // 
            // heightTextBox
            // 
            this.heightTextBox.Location = new System.Drawing.Point(151, 275);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.Size = new System.Drawing.Size(154, 20);
            this.heightTextBox.TabIndex = 10;
            this.heightTextBox.TextChanged += new System.EventHandler(this.heightTextBox_TextChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(41, 278);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(52, 13);
            this.heightLabel.TabIndex = 19;
            this.heightLabel.Text = "##Height";
            this.heightLabel.Click += new System.EventHandler(this.heightLabel_Click);
            // 
            // widthTextBox
            // 
            this.widthTextBox.Location = new System.Drawing.Point(151, 249);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new System.Drawing.Size(154, 20);
            this.widthTextBox.TabIndex = 9;
            this.widthTextBox.TextChanged += new System.EventHandler(this.widthTextBox_TextChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(41, 252);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(49, 13);
            this.widthLabel.TabIndex = 17;
            this.widthLabel.Text = "##Width";
            this.widthLabel.Click += new System.EventHandler(this.widthLabel_Click);
            // 
            // inflateTextBox
            // 
            this.inflateTextBox.Location = new System.Drawing.Point(151, 32);
            this.inflateTextBox.Name = "inflateTextBox";
            this.inflateTextBox.Size = new System.Drawing.Size(154, 20);
            this.inflateTextBox.TabIndex = 1;
            this.inflateTextBox.TextChanged += new System.EventHandler(this.inflateTextBox_TextChanged);
            // 
            // inflateLabel
            // 
            this.inflateLabel.AutoSize = true;
            this.inflateLabel.Location = new System.Drawing.Point(41, 35);
            this.inflateLabel.Name = "inflateLabel";
            this.inflateLabel.Size = new System.Drawing.Size(50, 13);
            this.inflateLabel.TabIndex = 21;
            this.inflateLabel.Text = "##Inflate";
            // 
            // deflateTextBox
            // 
            this.deflateTextBox.Location = new System.Drawing.Point(151, 58);
            this.deflateTextBox.Name = "deflateTextBox";
            this.deflateTextBox.Size = new System.Drawing.Size(154, 20);
            this.deflateTextBox.TabIndex = 2;
            this.deflateTextBox.TextChanged += new System.EventHandler(this.deflateTextBox_TextChanged);
            // 
            // deflateLabel
            // 
            this.deflateLabel.AutoSize = true;
            this.deflateLabel.Location = new System.Drawing.Point(41, 61);
            this.deflateLabel.Name = "deflateLabel";
            this.deflateLabel.Size = new System.Drawing.Size(55, 13);
            this.deflateLabel.TabIndex = 23;
            this.deflateLabel.Text = "##Deflate";
            // 
            // widthHeightRadioButton
            // 
            this.widthHeightRadioButton.AutoSize = true;
            this.widthHeightRadioButton.Location = new System.Drawing.Point(12, 224);
            this.widthHeightRadioButton.Name = "widthHeightRadioButton";
            this.widthHeightRadioButton.Size = new System.Drawing.Size(98, 17);
            this.widthHeightRadioButton.TabIndex = 8;
            this.widthHeightRadioButton.TabStop = true;
            this.widthHeightRadioButton.Text = "##WidthHeight";
            this.widthHeightRadioButton.UseVisualStyleBackColor = true;
            // 
            // sidesRadioButton
            // 
            this.sidesRadioButton.AutoSize = true;
            this.sidesRadioButton.Location = new System.Drawing.Point(12, 91);
            this.sidesRadioButton.Name = "sidesRadioButton";
            this.sidesRadioButton.Size = new System.Drawing.Size(65, 17);
            this.sidesRadioButton.TabIndex = 3;
            this.sidesRadioButton.TabStop = true;
            this.sidesRadioButton.Text = "##Sides";
            this.sidesRadioButton.UseVisualStyleBackColor = true;
            // 
            // generalRadioButton
            // 
            this.generalRadioButton.AutoSize = true;
            this.generalRadioButton.Location = new System.Drawing.Point(12, 12);
            this.generalRadioButton.Name = "generalRadioButton";
            this.generalRadioButton.Size = new System.Drawing.Size(76, 17);
            this.generalRadioButton.TabIndex = 0;
            this.generalRadioButton.TabStop = true;
            this.generalRadioButton.Text = "##General";
            this.generalRadioButton.UseVisualStyleBackColor = true;
            // 
            // CustomSizeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(317, 350);
            this.Controls.Add(this.generalRadioButton);
            this.Controls.Add(this.sidesRadioButton);
            this.Controls.Add(this.deflateTextBox);
            this.Controls.Add(this.bottomTextBox);
            this.Controls.Add(this.deflateLabel);
            this.Controls.Add(this.widthHeightRadioButton);
            this.Controls.Add(this.inflateTextBox);
            this.Controls.Add(this.inflateLabel);
            this.Controls.Add(this.bottomLabel);
            this.Controls.Add(this.heightTextBox);
            this.Controls.Add(this.leftTextBox);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.leftLabel);
            this.Controls.Add(this.topTextBox);
            this.Controls.Add(this.topLabel);
            this.Controls.Add(this.widthTextBox);
            this.Controls.Add(this.rightTextBox);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.rightLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomSizeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Size Adjustments";
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion
        #endregion
    }
}
