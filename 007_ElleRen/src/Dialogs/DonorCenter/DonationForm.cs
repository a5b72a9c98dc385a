/*
 * Shows the donor dialog: the donate button opens the donation page, and the key box accepts a
 * donor key. The key box reformats the text into dash-separated groups of five as the user types.
 * On confirm, the dashes are stripped, the key is uppercased and passed to DonorKeyValidator. A
 * valid key is saved to settings, marks the application as an official supporter and closes the
 * dialog. An invalid key shows a message and leaves the dialog open.
 */
using System;
using System.Text;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Properties;
using System.ComponentModel;
using System.Threading;

namespace ElleRen.Dialogs.DonorCenter
{
    using Settings = ElleRen.Properties.Settings;

    public class DonationForm : DialogForm
    {
        private System.Windows.Forms.Label donorKeyLabel;
        private System.Windows.Forms.TextBox keyTextBox;
        private System.Windows.Forms.Button confirmKeyButton;
        private System.Windows.Forms.Label whyToDonateLabel;
        private System.Windows.Forms.Label whyToDonateText1Label;
        private System.Windows.Forms.Label howToDonateLabel;
        private System.Windows.Forms.Label howToDonateTextLabel;
        private System.Windows.Forms.Button donateNowButton;
        private System.Windows.Forms.Label iHaveDonatedLabel;
        private System.Windows.Forms.Label confirmInfoLabel;
        private System.Windows.Forms.Label whyToDonateText2Label;
        private System.Windows.Forms.Label whyToDonateText3Label;
        private System.Windows.Forms.Label iHaveDonatedTextLabel;

        private System.ComponentModel.IContainer components = null;

        public DonationForm()
        {
            InitializeComponent();
        }

        private void donateNowButton_Click(object sender, EventArgs e)
        {
            AppCore.GoToAboutDonationPage();
        }

        private void confirmKeyButton_Click(object sender, EventArgs e)
        {
            // This localizer supplies the texts for both result messages below.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
            DonorKeyValidator donorKeyValidator = new DonorKeyValidator();
            // Blocks the UI thread for one second before each check, so every confirm click takes
            // at least that long.
            Thread.Sleep(1000);

            // Dashes are removed because Validate returns false for any key containing "-".
            // Uppercasing matters because the validator subtracts 65 from each code point, so a
            // lowercase letter would map 32 higher than its capital.
            string keyString = keyTextBox.Text.Replace("-", "").ToUpper();
            bool valid = donorKeyValidator.Validate(keyString);

            if (valid)
            {
                MessageBox.Show(localizer.Get("OfficialSupporter", true), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The stored key is the dash-free, uppercased form, the same string that just
                // passed validation.
                Settings.Default.DonorCode = keyString;
                Settings.Default.Save();
                ApplicationInfo.IsOfficialSupporter = true;
                this.Close();
            }
            else
            {
                MessageBox.Show(localizer.Get("WrongDonorKey", true), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Resetting DialogResult to None keeps a modally shown dialog open, so the user
                // can correct the key.
                this.DialogResult = DialogResult.None;
            }
        }

        

        #region DialogForm implementation

        /// <summary>
        /// Each control's text is looked up by key in the "DonationForm" section under "Form". The
        /// localizer is returned so callers can reuse it.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
            localizer.SkipNotExisting = true;
            localizer.Localize("Title", this);
            localizer.Localize("DonateNow", this.donateNowButton);
            localizer.Localize("ConfirmKey", this.confirmKeyButton);
            localizer.Localize("WhyToDonateTitle", this.whyToDonateLabel);
            localizer.Localize("WhyToDonateText1", this.whyToDonateText1Label);
            localizer.Localize("WhyToDonateText2", this.whyToDonateText2Label);
            localizer.Localize("WhyToDonateText3", this.whyToDonateText3Label);
            localizer.Localize("HowToDonateTitle", this.howToDonateLabel);
            localizer.Localize("HowToDonateText", this.howToDonateTextLabel);
            localizer.Localize("IHaveDonatedTitle", this.iHaveDonatedLabel);
            localizer.Localize("IHaveDonatedText", this.iHaveDonatedTextLabel);
            localizer.Localize("DonorKey", this.donorKeyLabel);
            localizer.Localize("ConfirmInfo", this.confirmInfoLabel);
            return localizer;
        }

        public override string LocalizedFormName
        {
            get { return "DonationForm"; }
        }

        #endregion

        /// <summary>
        /// The text is rebuilt on every edit: all dashes are dropped and a dash is inserted after
        /// each group of five. For example, "abcdefg" becomes "ABCDE-FG". The insert indices 5, 11,
        /// 17 and 23 already count the dashes added before them. A full 25-character key becomes 29
        /// characters, which matches the box's MaxLength.
        /// </summary>
        private void keyTextBox_TextChanged(object sender, EventArgs e)
        {
            int position = keyTextBox.SelectionStart;
            string keyString = keyTextBox.Text;
            keyString = keyString.Replace("-", "");
            if (keyString.Length > 5) keyString = keyString.Insert(5, "-");
            if (keyString.Length > 11) keyString = keyString.Insert(11, "-");
            if (keyString.Length > 17) keyString = keyString.Insert(17, "-");
            if (keyString.Length > 23) keyString = keyString.Insert(23, "-");
            keyTextBox.Text = keyString.ToUpper();
            // The caret index moves right by one for each dash boundary it lies past. For example,
            // a caret at 7 becomes 8.
            if (position > 5) position++;
            if (position > 11) position++;
            if (position > 17) position++;
            if (position > 23) position++;
            keyTextBox.SelectionStart = position;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and wires the TextChanged and Click handlers that drive
        /// the methods above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DonationForm));
            this.donorKeyLabel = new System.Windows.Forms.Label();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.confirmKeyButton = new System.Windows.Forms.Button();
            this.whyToDonateLabel = new System.Windows.Forms.Label();
            this.whyToDonateText1Label = new System.Windows.Forms.Label();
            this.howToDonateLabel = new System.Windows.Forms.Label();
            this.howToDonateTextLabel = new System.Windows.Forms.Label();
            this.donateNowButton = new System.Windows.Forms.Button();
            this.iHaveDonatedLabel = new System.Windows.Forms.Label();
            this.confirmInfoLabel = new System.Windows.Forms.Label();
            this.whyToDonateText2Label = new System.Windows.Forms.Label();
            this.whyToDonateText3Label = new System.Windows.Forms.Label();
            this.iHaveDonatedTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // donorKeyLabel
            // 
            this.donorKeyLabel.AutoSize = true;
            this.donorKeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.donorKeyLabel.Location = new System.Drawing.Point(12, 354);
            this.donorKeyLabel.Name = "donorKeyLabel";
            this.donorKeyLabel.Size = new System.Drawing.Size(69, 13);
            this.donorKeyLabel.TabIndex = 9;
            this.donorKeyLabel.Text = "Donor key:";
            // 
            // keyTextBox
            // 
            this.keyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyTextBox.Location = new System.Drawing.Point(16, 370);
            this.keyTextBox.MaxLength = 29;
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.Size = new System.Drawing.Size(331, 20);
            this.keyTextBox.TabIndex = 10;
            this.keyTextBox.TextChanged += new System.EventHandler(this.keyTextBox_TextChanged);
            // 
            // confirmKeyButton
            // 
            this.confirmKeyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmKeyButton.Location = new System.Drawing.Point(353, 367);
            this.confirmKeyButton.Name = "confirmKeyButton";
            this.confirmKeyButton.Size = new System.Drawing.Size(124, 23);
            this.confirmKeyButton.TabIndex = 11;
            this.confirmKeyButton.Text = "&Confirm Key";
            this.confirmKeyButton.UseVisualStyleBackColor = true;
            this.confirmKeyButton.Click += new System.EventHandler(this.confirmKeyButton_Click);
            // 
            // whyToDonateLabel
            // 
            this.whyToDonateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.whyToDonateLabel.Location = new System.Drawing.Point(11, 9);
            this.whyToDonateLabel.Name = "whyToDonateLabel";
            this.whyToDonateLabel.Size = new System.Drawing.Size(465, 36);
            this.whyToDonateLabel.TabIndex = 0;
            this.whyToDonateLabel.Text = "Why to donate?";
            // 
            // whyToDonateText1Label
            // 
            this.whyToDonateText1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.whyToDonateText1Label.Location = new System.Drawing.Point(12, 45);
            this.whyToDonateText1Label.Name = "whyToDonateText1Label";
            this.whyToDonateText1Label.Size = new System.Drawing.Size(464, 65);
            this.whyToDonateText1Label.TabIndex = 1;
            this.whyToDonateText1Label.Text = resources.GetString("whyToDonateText1Label.Text");
            // 
            // howToDonateLabel
            // 
            this.howToDonateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.howToDonateLabel.Location = new System.Drawing.Point(12, 174);
            this.howToDonateLabel.Name = "howToDonateLabel";
            this.howToDonateLabel.Size = new System.Drawing.Size(465, 36);
            this.howToDonateLabel.TabIndex = 4;
            this.howToDonateLabel.Text = "How to donate?";
            // 
            // howToDonateTextLabel
            // 
            this.howToDonateTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.howToDonateTextLabel.Location = new System.Drawing.Point(13, 210);
            this.howToDonateTextLabel.Name = "howToDonateTextLabel";
            this.howToDonateTextLabel.Size = new System.Drawing.Size(464, 38);
            this.howToDonateTextLabel.TabIndex = 5;
            this.howToDonateTextLabel.Text = "The donation page will be displayed after clicking on the Donate Now button. Any " +
    "donation (just a few dollars/euros) is welcome.";
            // 
            // donateNowButton
            // 
            this.donateNowButton.Location = new System.Drawing.Point(12, 251);
            this.donateNowButton.Name = "donateNowButton";
            this.donateNowButton.Size = new System.Drawing.Size(124, 23);
            this.donateNowButton.TabIndex = 6;
            this.donateNowButton.Text = "&Donate Now";
            this.donateNowButton.UseVisualStyleBackColor = true;
            this.donateNowButton.Click += new System.EventHandler(this.donateNowButton_Click);
            // 
            // iHaveDonatedLabel
            // 
            this.iHaveDonatedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.iHaveDonatedLabel.Location = new System.Drawing.Point(12, 291);
            this.iHaveDonatedLabel.Name = "iHaveDonatedLabel";
            this.iHaveDonatedLabel.Size = new System.Drawing.Size(465, 36);
            this.iHaveDonatedLabel.TabIndex = 7;
            this.iHaveDonatedLabel.Text = "I have donated...";
            // 
            // confirmInfoLabel
            // 
            this.confirmInfoLabel.Location = new System.Drawing.Point(16, 393);
            this.confirmInfoLabel.Name = "confirmInfoLabel";
            this.confirmInfoLabel.Size = new System.Drawing.Size(331, 48);
            this.confirmInfoLabel.TabIndex = 12;
            this.confirmInfoLabel.Text = "Confirm donor key and get advantages as an official supporter of this project.";
            // 
            // whyToDonateText2Label
            // 
            this.whyToDonateText2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.whyToDonateText2Label.Location = new System.Drawing.Point(12, 110);
            this.whyToDonateText2Label.Name = "whyToDonateText2Label";
            this.whyToDonateText2Label.Size = new System.Drawing.Size(464, 32);
            this.whyToDonateText2Label.TabIndex = 2;
            this.whyToDonateText2Label.Text = "1. Window with appeal to donate/purchase will not be shown after closing applicat" +
    "ion.\r\n";
            // 
            // whyToDonateText3Label
            // 
            this.whyToDonateText3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.whyToDonateText3Label.Location = new System.Drawing.Point(12, 142);
            this.whyToDonateText3Label.Name = "whyToDonateText3Label";
            this.whyToDonateText3Label.Size = new System.Drawing.Size(464, 32);
            this.whyToDonateText3Label.TabIndex = 3;
            this.whyToDonateText3Label.Text = "2. Your bug reports and requirements will have higher priority than that ones fro" +
    "m other users.";
            // 
            // iHaveDonatedTextLabel
            // 
            this.iHaveDonatedTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iHaveDonatedTextLabel.Location = new System.Drawing.Point(13, 327);
            this.iHaveDonatedTextLabel.Name = "iHaveDonatedTextLabel";
            this.iHaveDonatedTextLabel.Size = new System.Drawing.Size(464, 19);
            this.iHaveDonatedTextLabel.TabIndex = 8;
            this.iHaveDonatedTextLabel.Text = "Within two working days (usualy sooner) you receive the e-mail with donor key.";
            // 
            // DonationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 450);
            this.Controls.Add(this.iHaveDonatedTextLabel);
            this.Controls.Add(this.whyToDonateText3Label);
            this.Controls.Add(this.whyToDonateText2Label);
            this.Controls.Add(this.confirmInfoLabel);
            this.Controls.Add(this.iHaveDonatedLabel);
            this.Controls.Add(this.donateNowButton);
            this.Controls.Add(this.howToDonateTextLabel);
            this.Controls.Add(this.howToDonateLabel);
            this.Controls.Add(this.whyToDonateText1Label);
            this.Controls.Add(this.whyToDonateLabel);
            this.Controls.Add(this.keyTextBox);
            this.Controls.Add(this.donorKeyLabel);
            this.Controls.Add(this.confirmKeyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DonationForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Donor Center";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
