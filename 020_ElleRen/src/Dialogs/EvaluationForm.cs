/*
 * Shows the evaluation dialog, which reports how much trial time is left and offers ways forward:
 * buying, activating, asking for a longer trial, or switching edition. The constructor builds the
 * controls and then calls BindEvaluationInfo. That method reads the remaining time from AppCore
 * and decides which labels and buttons are visible. The same method runs again after an activation
 * attempt that fails. Button handlers pass the real work to AppCore, and most of them close the
 * form afterwards. ApplyLocalization replaces the designer texts with strings looked up by key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;
using System.Diagnostics;

namespace ElleRen.Dialogs
{
    public class EvaluationForm : DialogForm
    {
        private IContainer components;
        private Button continueButton;
        private EvaluationBar evaluationBar;
        private Button buyButton;
        private PictureBox logoPictureBox;
        private Label elleRenLabel;
        private Label evaluationPeriodLabel;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label descriptionLabel;
        private Label emailLabel;
        private LinkLabel emailLinkLabel;
        private LinkLabel websiteLinkLabel;
        private Label websiteLabel;
        private Button activateButton;
        private Button closeButton;
        private Button chooseEditionButton;
        private Button askForTrialButton;
        private Label activateLabel;
        private Label askFor30daysLabel;
        private Label buyLicenseLabel;
        private Label changeEditionLabel;
        private Panel buyPanel;
        private Button nonCommercialUseButton;
        private Label standardEditionlabel;
        private Panel panel1;
        private Panel panel2;
        private Label daysLeftValueLabel;
        private Label daysLeftLabel;
        private Label evaluationExpiredLabel;
        private Label oneHourLabel;
        private Label oneHourEvaluationExpiredLabel;

        public EvaluationForm()
        {
            // InitializeComponent must run first because BindEvaluationInfo dereferences the
            // controls it creates; calling them in the other order would throw a
            // NullReferenceException.
            InitializeComponent();
            BindEvaluationInfo();
        }

        //Vyřešíme, jaký aktuální stav to je, jaká je evaluační doba a kolik zbývá dní
        //zobrazíme potřebné GUI prkvy
        private void BindEvaluationInfo()
        {
            // There are two modes. With a trial license, the bar counts days over a 30-day period.
            // Otherwise it counts minutes over a 60-minute period, reusing the DaysLeft property
            // for minutes. For example, 12 days left gives a bar of 12/30 and a label reading
            // "12", while 45 minutes left gives a bar of 45/60 and shows the one-hour label.
            if (ApplicationInfo.HasTrialLicense)
            {

                int daysLeft = AppCore.GetEvaluationDaysLeft(out _);
                evaluationBar.DaysLeft = daysLeft;
                evaluationBar.EvaluationPeriod = 30;
                daysLeftValueLabel.Text = daysLeft.ToString();
                askForTrialButton.Visible = false;
                askFor30daysLabel.Visible = false;
                oneHourEvaluationExpiredLabel.Visible = false;

                // Zero or a negative count is treated as expired. The continue button is then
                // swapped for the close button, which sits in nearly the same spot in the bottom
                // panel.
                if (daysLeft <= 0)
                {
                    evaluationExpiredLabel.Visible = true;
                    daysLeftLabel.Visible = false;
                    daysLeftValueLabel.Visible = false;
                    continueButton.Visible = false;
                    closeButton.Visible = true;
                    oneHourLabel.Visible = false;
                }
                else
                {
                    evaluationExpiredLabel.Visible = false;
                    daysLeftLabel.Visible = true;
                    daysLeftValueLabel.Visible = true;
                    continueButton.Visible = true;
                    closeButton.Visible = false;
                    oneHourLabel.Visible = false;
                }
            }
            else
            {
                // In minute mode, daysLeftValueLabel keeps its previous text; it is hidden in both
                // outcomes below, so the stale value never shows.
                int minutesLeft = AppCore.GetEvaluationMinutesLeft(out _);
                evaluationBar.DaysLeft = minutesLeft;
                evaluationBar.EvaluationPeriod = 60;
                if (minutesLeft <= 0)
                {
                    evaluationExpiredLabel.Visible = true;
                    daysLeftLabel.Visible = false;
                    daysLeftValueLabel.Visible = false;
                    continueButton.Visible = false;
                    closeButton.Visible = true;
                    oneHourLabel.Visible = false;
                    oneHourEvaluationExpiredLabel.Visible = true;
                }
                else
                {
                    askForTrialButton.Visible = true;
                    askFor30daysLabel.Visible = true;
                    oneHourEvaluationExpiredLabel.Visible = false;
                    evaluationExpiredLabel.Visible = false;
                    daysLeftLabel.Visible = false;
                    daysLeftValueLabel.Visible = false;
                    continueButton.Visible = true;
                    oneHourLabel.Visible = true;
                }
            }
            // Forces the bar to repaint at once with the DaysLeft and EvaluationPeriod values just
            // assigned.
            evaluationBar.Refresh();
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            // The check uses the day count even when the form is in minute mode. Only a result of
            // exactly zero exits the whole application; every other value just closes this dialog.
            if (AppCore.GetEvaluationDaysLeft(out _) == 0)
            {
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                Close();
            }
        }

        private void buyButton_Click(object sender, EventArgs e)
        {
            // The instruction box is shown after the page request, so the user reads it while the
            // browser is starting.
            AppCore.GoToPurchasePage();
            ShowPurchaseInstruction();
        }

        /// <summary>
        /// Tells the user to complete the purchase on the web page opened in the browser.
        /// </summary>
        private void ShowPurchaseInstruction()
        {
            SpecializedLocalizer resources = Localizer.Instance.GetFormLocalizer(this);
            string msg1 = resources.Get("CompleteOrderOnPage1", true);
            string msg2 = resources.Get("CompleteOrderOnPage2", true);
            string msgTitle = resources.Get("CompleteOrderOnPageTitle", true);
            // The line breaks place the address on its own line between the two message parts,
            // with a blank line before the second part.
            string purchaseUrl = "\n" + "http://www.modeler-vendor.example/en/purchase" + "\n\n";

            // A lookup that comes back empty, or that returns its own key, counts as untranslated.
            // In that case all three strings, the title included, fall back to the English
            // defaults together, so the message never mixes languages.
            if (string.IsNullOrEmpty(msg1) || string.IsNullOrEmpty(msg2) ||
                msg1 == "CompleteOrderOnPage1" || msg2 == "CompleteOrderOnPage2")
            {
                msg1 = "Your web browser should be run in a moment. You can complete your purchase on the loaded web site: " +
                    " ";
                msg2 = "You may navigate to the purchase page also manually.";
                msgTitle = "Complete Your Order";
            }

            MessageBox.Show(msg1 + purchaseUrl + msg2, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void websiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from Process.Start, such as when no program handles the address, is
            // swallowed so a click cannot crash the dialog.
            try
            {
                Process.Start("http://www.modeler-vendor.example/");
            }
            catch { }
        }

        private void emailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Same as the website link: a missing mail handler is ignored rather than raised.
                Process.Start("mailto:support@modeler-vendor.example");
            }
            catch { }
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer resources = Localizer.Instance.GetFormLocalizer(this);

            // This is set before any Localize call so that it applies to every lookup below.
            resources.SkipNotExisting = true;
            resources.LocalizeFormTitle(this);

            resources.Localize("EvaluationPeriod", this.evaluationPeriodLabel);
            resources.Localize("DaysLeft", this.daysLeftLabel);
            resources.Localize("Description", this.descriptionLabel);
            resources.Localize("EvaluationExpired", this.evaluationExpiredLabel);

            resources.Localize("Buy", this.buyButton);
            resources.Localize("Activate", this.activateButton);
            resources.Localize("Continue", this.continueButton);
            resources.Localize("Close", this.closeButton);
            resources.Localize("ChangeEdition", this.chooseEditionButton);
            resources.Localize("StandardNonCommercial", this.nonCommercialUseButton);

            resources.Localize("Website", this.websiteLabel);
            resources.Localize("Email", this.emailLabel);
            resources.Localize("BuyInfo", this.buyLicenseLabel);
            resources.Localize("ActivateInfo", this.activateLabel);
            resources.Localize("AskFor30DaysInfo", this.askFor30daysLabel);
            resources.Localize("ChangeEditionInfo", this.changeEditionLabel);
            resources.Localize("StandardEdition", this.standardEditionlabel);

            return resources;
        }

        public override string LocalizedFormName
        {
            get { return "Evaluation"; }
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            ActivationForm form = new ActivationForm();
            // ShowDialog blocks until the activation form closes, so IsActivated is read only
            // after the user has finished there.
            form.ShowDialog(this);
            
            if (ApplicationInfo.IsActivated)
            {
                Close();
            }
            else
            {
                // Re-binding shows any change in trial state, such as a newly granted 30-day
                // license, without reopening the dialog.
                BindEvaluationInfo();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void chooseEditionButton_Click(object sender, EventArgs e)
        {
            AppCore.ChangeEdition();
            Close();
        }

        private void askForTrialButton_Click(object sender, EventArgs e)
        {
            // The form stays open so the user can still activate once the requested trial arrives.
            AppCore.GoToTrialRequestFormPage();
        }

        private void oneHourLabel_Click(object sender, EventArgs e)
        {

        }

        private void nonCommercialUseButton_Click(object sender, EventArgs e)
        {
            AppCore.ChooseStandard();
            Close();
        }

        /// <summary>
        /// Releases the components container only when called from Dispose, not from the finalizer,
        /// then lets the base form release its own resources.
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
        /// Designer layout. The bar starts at 30/30, and closeButton, evaluationExpiredLabel and
        /// oneHourEvaluationExpiredLabel start hidden; BindEvaluationInfo overrides these right
        /// after. Three message labels overlap near (118, 40), so their visibility alone decides
        /// which one the user sees.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluationForm));
            this.continueButton = new System.Windows.Forms.Button();
            this.buyButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.elleRenLabel = new System.Windows.Forms.Label();
            this.evaluationPeriodLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.emailLabel = new System.Windows.Forms.Label();
            this.emailLinkLabel = new System.Windows.Forms.LinkLabel();
            this.websiteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.websiteLabel = new System.Windows.Forms.Label();
            this.activateButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.chooseEditionButton = new System.Windows.Forms.Button();
            this.askForTrialButton = new System.Windows.Forms.Button();
            this.activateLabel = new System.Windows.Forms.Label();
            this.askFor30daysLabel = new System.Windows.Forms.Label();
            this.buyLicenseLabel = new System.Windows.Forms.Label();
            this.changeEditionLabel = new System.Windows.Forms.Label();
            this.buyPanel = new System.Windows.Forms.Panel();
            this.nonCommercialUseButton = new System.Windows.Forms.Button();
            this.standardEditionlabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.daysLeftValueLabel = new System.Windows.Forms.Label();
            this.daysLeftLabel = new System.Windows.Forms.Label();
            this.evaluationExpiredLabel = new System.Windows.Forms.Label();
            this.oneHourLabel = new System.Windows.Forms.Label();
            this.oneHourEvaluationExpiredLabel = new System.Windows.Forms.Label();
            this.evaluationBar = new EvaluationBar();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // continueButton
            // 
            this.continueButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.continueButton.Location = new System.Drawing.Point(458, 26);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(162, 23);
            this.continueButton.TabIndex = 10;
            this.continueButton.Text = "&Continue Evaluation";
            this.continueButton.UseVisualStyleBackColor = true;
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // buyButton
            // 
            this.buyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buyButton.BackColor = System.Drawing.Color.Transparent;
            this.buyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buyButton.Location = new System.Drawing.Point(457, 184);
            this.buyButton.Name = "buyButton";
            this.buyButton.Size = new System.Drawing.Size(162, 36);
            this.buyButton.TabIndex = 0;
            this.buyButton.Text = "&Buy";
            this.buyButton.UseVisualStyleBackColor = false;
            this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = global::ElleRen.Properties.Resources.SimLogo10;
            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(100, 100);
            this.logoPictureBox.TabIndex = 15;
            this.logoPictureBox.TabStop = false;
            // 
            // elleRenLabel
            // 
            this.elleRenLabel.AutoSize = true;
            this.elleRenLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.elleRenLabel.ForeColor = System.Drawing.Color.Black;
            this.elleRenLabel.Location = new System.Drawing.Point(3, 0);
            this.elleRenLabel.Name = "elleRenLabel";
            this.elleRenLabel.Size = new System.Drawing.Size(229, 24);
            this.elleRenLabel.TabIndex = 16;
            this.elleRenLabel.Text = "ElleRen";
            // 
            // evaluationPeriodLabel
            // 
            this.evaluationPeriodLabel.AutoSize = true;
            this.evaluationPeriodLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.evaluationPeriodLabel.ForeColor = System.Drawing.Color.Black;
            this.evaluationPeriodLabel.Location = new System.Drawing.Point(238, 0);
            this.evaluationPeriodLabel.Name = "evaluationPeriodLabel";
            this.evaluationPeriodLabel.Size = new System.Drawing.Size(157, 24);
            this.evaluationPeriodLabel.TabIndex = 17;
            this.evaluationPeriodLabel.Text = "Evaluation Period";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.elleRenLabel);
            this.flowLayoutPanel1.Controls.Add(this.evaluationPeriodLabel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(118, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(517, 25);
            this.flowLayoutPanel1.TabIndex = 18;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
            this.descriptionLabel.Location = new System.Drawing.Point(121, 115);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(498, 58);
            this.descriptionLabel.TabIndex = 19;
            this.descriptionLabel.Text = "If you decided to buy ElleRen, please, click on button Buy. Your " +
    "purchase supports the further development of this software, which will bring eve" +
    "n more features and inovation.";
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new System.Drawing.Point(12, 31);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(38, 13);
            this.emailLabel.TabIndex = 20;
            this.emailLabel.Text = "E-mail:";
            // 
            // emailLinkLabel
            // 
            this.emailLinkLabel.AutoSize = true;
            this.emailLinkLabel.Location = new System.Drawing.Point(77, 31);
            this.emailLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.emailLinkLabel.Name = "emailLinkLabel";
            this.emailLinkLabel.Size = new System.Drawing.Size(166, 13);
            this.emailLinkLabel.TabIndex = 2;
            this.emailLinkLabel.TabStop = true;
            this.emailLinkLabel.Text = "support@modeler-vendor.example";
            this.emailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.emailLinkLabel_LinkClicked);
            // 
            // websiteLinkLabel
            // 
            this.websiteLinkLabel.AutoSize = true;
            this.websiteLinkLabel.Location = new System.Drawing.Point(77, 12);
            this.websiteLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.websiteLinkLabel.Name = "websiteLinkLabel";
            this.websiteLinkLabel.Size = new System.Drawing.Size(117, 13);
            this.websiteLinkLabel.TabIndex = 1;
            this.websiteLinkLabel.TabStop = true;
            this.websiteLinkLabel.Text = "www.modeler-vendor.example";
            this.websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.websiteLinkLabel_LinkClicked);
            // 
            // websiteLabel
            // 
            this.websiteLabel.AutoSize = true;
            this.websiteLabel.Location = new System.Drawing.Point(12, 12);
            this.websiteLabel.Name = "websiteLabel";
            this.websiteLabel.Size = new System.Drawing.Size(49, 13);
            this.websiteLabel.TabIndex = 23;
            this.websiteLabel.Text = "Website:";
            // 
            // activateButton
            // 
            this.activateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.activateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.activateButton.Location = new System.Drawing.Point(458, 229);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(162, 23);
            this.activateButton.TabIndex = 1;
            this.activateButton.Text = "&Activate";
            this.activateButton.UseVisualStyleBackColor = true;
            this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(457, 26);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(162, 23);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Visible = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // chooseEditionButton
            // 
            this.chooseEditionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseEditionButton.Location = new System.Drawing.Point(458, 287);
            this.chooseEditionButton.Name = "chooseEditionButton";
            this.chooseEditionButton.Size = new System.Drawing.Size(162, 23);
            this.chooseEditionButton.TabIndex = 3;
            this.chooseEditionButton.Text = "Change &Edition";
            this.chooseEditionButton.UseVisualStyleBackColor = true;
            this.chooseEditionButton.Click += new System.EventHandler(this.chooseEditionButton_Click);
            // 
            // askForTrialButton
            // 
            this.askForTrialButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.askForTrialButton.Location = new System.Drawing.Point(458, 258);
            this.askForTrialButton.Name = "askForTrialButton";
            this.askForTrialButton.Size = new System.Drawing.Size(162, 23);
            this.askForTrialButton.TabIndex = 2;
            this.askForTrialButton.Text = "&Ask for 30-days Trial";
            this.askForTrialButton.UseVisualStyleBackColor = true;
            this.askForTrialButton.Click += new System.EventHandler(this.askForTrialButton_Click);
            // 
            // activateLabel
            // 
            this.activateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.activateLabel.BackColor = System.Drawing.Color.Khaki;
            this.activateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.activateLabel.Location = new System.Drawing.Point(13, 229);
            this.activateLabel.Name = "activateLabel";
            this.activateLabel.Size = new System.Drawing.Size(439, 23);
            this.activateLabel.TabIndex = 27;
            this.activateLabel.Text = "Click here, if you want to insert your License.key file:";
            this.activateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // askFor30daysLabel
            // 
            this.askFor30daysLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.askFor30daysLabel.Location = new System.Drawing.Point(13, 258);
            this.askFor30daysLabel.Name = "askFor30daysLabel";
            this.askFor30daysLabel.Size = new System.Drawing.Size(439, 23);
            this.askFor30daysLabel.TabIndex = 27;
            this.askFor30daysLabel.Text = "Click here, if you want to try this application for 30-days for free:";
            this.askFor30daysLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buyLicenseLabel
            // 
            this.buyLicenseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buyLicenseLabel.BackColor = System.Drawing.Color.Orange;
            this.buyLicenseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buyLicenseLabel.Location = new System.Drawing.Point(12, 184);
            this.buyLicenseLabel.Name = "buyLicenseLabel";
            this.buyLicenseLabel.Size = new System.Drawing.Size(439, 36);
            this.buyLicenseLabel.TabIndex = 27;
            this.buyLicenseLabel.Text = "Click here to buy a license or navigate manually to http://www.modeler-vendor.example/" +
    "en/purchase";
            this.buyLicenseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // changeEditionLabel
            // 
            this.changeEditionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.changeEditionLabel.Location = new System.Drawing.Point(13, 287);
            this.changeEditionLabel.Name = "changeEditionLabel";
            this.changeEditionLabel.Size = new System.Drawing.Size(439, 23);
            this.changeEditionLabel.TabIndex = 27;
            this.changeEditionLabel.Text = "Click here, if you want to try another edition:";
            this.changeEditionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buyPanel
            // 
            this.buyPanel.BackColor = System.Drawing.Color.Orange;
            this.buyPanel.Location = new System.Drawing.Point(-1, 176);
            this.buyPanel.Name = "buyPanel";
            this.buyPanel.Size = new System.Drawing.Size(636, 50);
            this.buyPanel.TabIndex = 30;
            // 
            // nonCommercialUseButton
            // 
            this.nonCommercialUseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nonCommercialUseButton.Location = new System.Drawing.Point(458, 316);
            this.nonCommercialUseButton.Name = "nonCommercialUseButton";
            this.nonCommercialUseButton.Size = new System.Drawing.Size(162, 23);
            this.nonCommercialUseButton.TabIndex = 4;
            this.nonCommercialUseButton.Text = "Standard Non-Commercial";
            this.nonCommercialUseButton.UseVisualStyleBackColor = true;
            this.nonCommercialUseButton.Click += new System.EventHandler(this.nonCommercialUseButton_Click);
            // 
            // standardEditionlabel
            // 
            this.standardEditionlabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.standardEditionlabel.Location = new System.Drawing.Point(13, 316);
            this.standardEditionlabel.Name = "standardEditionlabel";
            this.standardEditionlabel.Size = new System.Drawing.Size(439, 23);
            this.standardEditionlabel.TabIndex = 27;
            this.standardEditionlabel.Text = "Click here, if you want to use free Standard edition for non-commercial use:";
            this.standardEditionlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Khaki;
            this.panel1.Location = new System.Drawing.Point(-1, 226);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(636, 29);
            this.panel1.TabIndex = 31;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightGray;
            this.panel2.Controls.Add(this.closeButton);
            this.panel2.Controls.Add(this.emailLabel);
            this.panel2.Controls.Add(this.emailLinkLabel);
            this.panel2.Controls.Add(this.websiteLinkLabel);
            this.panel2.Controls.Add(this.websiteLabel);
            this.panel2.Controls.Add(this.continueButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 355);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(635, 61);
            this.panel2.TabIndex = 32;
            // 
            // daysLeftValueLabel
            // 
            this.daysLeftValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.daysLeftValueLabel.ForeColor = System.Drawing.Color.Black;
            this.daysLeftValueLabel.Location = new System.Drawing.Point(118, 49);
            this.daysLeftValueLabel.Name = "daysLeftValueLabel";
            this.daysLeftValueLabel.Size = new System.Drawing.Size(66, 31);
            this.daysLeftValueLabel.TabIndex = 11;
            this.daysLeftValueLabel.Text = "30";
            this.daysLeftValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // daysLeftLabel
            // 
            this.daysLeftLabel.AutoSize = true;
            this.daysLeftLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.daysLeftLabel.ForeColor = System.Drawing.Color.Black;
            this.daysLeftLabel.Location = new System.Drawing.Point(190, 49);
            this.daysLeftLabel.Name = "daysLeftLabel";
            this.daysLeftLabel.Size = new System.Drawing.Size(116, 31);
            this.daysLeftLabel.TabIndex = 12;
            this.daysLeftLabel.Text = "days left";
            // 
            // evaluationExpiredLabel
            // 
            this.evaluationExpiredLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.evaluationExpiredLabel.ForeColor = System.Drawing.Color.Maroon;
            this.evaluationExpiredLabel.Location = new System.Drawing.Point(119, 40);
            this.evaluationExpiredLabel.Name = "evaluationExpiredLabel";
            this.evaluationExpiredLabel.Size = new System.Drawing.Size(499, 40);
            this.evaluationExpiredLabel.TabIndex = 12;
            this.evaluationExpiredLabel.Text = "Your evaluation period expired.";
            this.evaluationExpiredLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.evaluationExpiredLabel.Visible = false;
            // 
            // oneHourLabel
            // 
            this.oneHourLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.oneHourLabel.ForeColor = System.Drawing.Color.Maroon;
            this.oneHourLabel.Location = new System.Drawing.Point(118, 40);
            this.oneHourLabel.Name = "oneHourLabel";
            this.oneHourLabel.Size = new System.Drawing.Size(499, 40);
            this.oneHourLabel.TabIndex = 28;
            this.oneHourLabel.Text = "You have 1 hour for your evaluation. Ask for 30-days evaluation period using button" +
    " bellow.";
            this.oneHourLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.oneHourLabel.Click += new System.EventHandler(this.oneHourLabel_Click);
            // 
            // oneHourEvaluationExpiredLabel
            // 
            this.oneHourEvaluationExpiredLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.oneHourEvaluationExpiredLabel.ForeColor = System.Drawing.Color.Maroon;
            this.oneHourEvaluationExpiredLabel.Location = new System.Drawing.Point(118, 40);
            this.oneHourEvaluationExpiredLabel.Name = "oneHourEvaluationExpiredLabel";
            this.oneHourEvaluationExpiredLabel.Size = new System.Drawing.Size(499, 40);
            this.oneHourEvaluationExpiredLabel.TabIndex = 29;
            this.oneHourEvaluationExpiredLabel.Text = "Your 1 hour evaluation period expired. Ask for 30-days evaluation period using bu" +
    "tton bellow.";
            this.oneHourEvaluationExpiredLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.oneHourEvaluationExpiredLabel.Visible = false;
            // 
            // evaluationBar
            // 
            this.evaluationBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.evaluationBar.DaysLeft = 30;
            this.evaluationBar.EvaluationPeriod = 30;
            this.evaluationBar.Location = new System.Drawing.Point(118, 83);
            this.evaluationBar.Name = "evaluationBar";
            this.evaluationBar.Size = new System.Drawing.Size(501, 29);
            this.evaluationBar.TabIndex = 13;
            // 
            // EvaluationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(635, 416);
            this.ControlBox = false;
            this.Controls.Add(this.oneHourEvaluationExpiredLabel);
            this.Controls.Add(this.oneHourLabel);
            this.Controls.Add(this.standardEditionlabel);
            this.Controls.Add(this.changeEditionLabel);
            this.Controls.Add(this.askFor30daysLabel);
            this.Controls.Add(this.buyLicenseLabel);
            this.Controls.Add(this.activateLabel);
            this.Controls.Add(this.askForTrialButton);
            this.Controls.Add(this.nonCommercialUseButton);
            this.Controls.Add(this.chooseEditionButton);
            this.Controls.Add(this.evaluationExpiredLabel);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.buyButton);
            this.Controls.Add(this.evaluationBar);
            this.Controls.Add(this.daysLeftLabel);
            this.Controls.Add(this.daysLeftValueLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.buyPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvaluationForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElleRen - Evaluation";
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
