// Stand-in for Microsoft.Web.WebView2.WinForms.WebView2: no browser runtime runs on this machine, so
// starting the browser fails the way the real control fails where none is installed, and callers take
// their own "not available" path.
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>Options for creating the browser; the stand-in keeps them only.</summary>
    public class CoreWebView2CreationProperties
    {
    }

    /// <summary>A browser control whose browser never starts: it paints its background and remembers its settings.</summary>
    public class WebView2 : Control, ISupportInitialize
    {
        public bool AllowExternalDrop { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public Color DefaultBackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        public double ZoomFactor { get; set; } = 1d;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Uri Source { get; set; }

        public Task EnsureCoreWebView2Async()
        {
            return Task.Run(() => throw new InvalidOperationException("No WebView2 browser runtime is installed."));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
