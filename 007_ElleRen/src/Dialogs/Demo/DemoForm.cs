using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen.Dialogs.Demo;

/// <summary>
/// Specifies the DemoForm class.
/// </summary>
public class DemoForm : DialogForm
{
    /// <summary>
    /// The web view showing the demo.
    /// </summary>
    private Microsoft.Web.WebView2.WinForms.WebView2 webView;

    /// <summary>
    /// The bottom panel.
    /// </summary>
    private Panel panel;

    /// <summary>
    /// The continue button.
    /// </summary>
    private Button continueButton;

    /// <summary>
    /// The localized form name.
    /// </summary>
    public override string LocalizedFormName
    {
        // This fixed key identifies the form for localization, which is why texts such as
        // "##GoToApp" are placeholders.
        get => "DemoForm";
    }

    /// <summary>
    /// Specifies the components variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="DemoForm" /> class.
    /// </summary>
    public DemoForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Called when the form is loaded.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override async void OnLoad(System.EventArgs e)
    {
        // Always call the base method first:
        base.OnLoad(e);

        // If the browser runtime is unavailable or fails to start, the form closes instead of
        // showing an empty view, since async void would otherwise let the exception escape.
        try
        {
            // Initialize the WebView2 control's CoreWebView2 asynchronously:
            await webView.EnsureCoreWebView2Async();

            // Load the demo video URL with autoplay:
            string url = "https://demo-host.example/demo/youtube-relay.html?v=xSXnNi8lQ_k&autoplay=1";

            // Setting Source only after initialization completes avoids navigating before
            // CoreWebView2 exists.
            webView.Source = new Uri(url);
        }
        catch (Exception)
        {
            // The demo is not available - close the form:
            this.Close();
        }
    }

    /// <summary>
    /// Called when the continue button is clicked.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The eventual arguments.</param>
    private void ContinueButton_Click(object sender, EventArgs e)
    {
        // Close the form:
        this.Close();
    }

    /// <summary>
    /// Dispose the disposable components of the object.
    /// </summary>
    /// <param name="disposing">Indicates if managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
        // Only the designer container is disposed here; the web view, panel and button are owned
        // by the form's control collection and are released by the base call.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Initializes the component.
    /// </summary>
    private void InitializeComponent()
    {
        webView = new Microsoft.Web.WebView2.WinForms.WebView2();
        panel = new Panel();
        continueButton = new Button();
        (webView as System.ComponentModel.ISupportInitialize).BeginInit();
        panel.SuspendLayout();
        SuspendLayout();
        // 
        // webView
        // 
        webView.AllowExternalDrop = true;
        webView.CreationProperties = null;
        webView.DefaultBackgroundColor = Color.White;
        webView.Dock = DockStyle.Top;
        webView.Location = new Point(0, 0);
        webView.Name = "webView";
        webView.Size = new Size(736, 401);
        webView.TabIndex = 0;
        webView.ZoomFactor = 1D;
        // 
        // panel
        // 
        panel.Controls.Add(continueButton);
        panel.Dock = DockStyle.Bottom;
        panel.Location = new Point(0, 401);
        panel.Name = "panel";
        panel.Size = new Size(736, 62);
        panel.TabIndex = 1;
        // 
        // continueButton
        // 
        continueButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        continueButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
        continueButton.Location = new Point(471, 6);
        continueButton.Name = "continueButton";
        continueButton.Size = new Size(253, 44);
        continueButton.TabIndex = 0;
        continueButton.Text = "##GoToApp";
        continueButton.UseVisualStyleBackColor = true;
        continueButton.Click += ContinueButton_Click;
        // 
        // DemoForm
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(736, 463);
        ControlBox = true;
        Controls.Add(webView);
        Controls.Add(panel);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "DemoForm";
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "ElleRen Presentation";
        (webView as System.ComponentModel.ISupportInitialize).EndInit();
        panel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
