/*
 * Joins a zoom slider, zoom-out and zoom-in buttons and an editable percent combo box into one
 * zoom bar, with the slider's Zoom as the only stored value. Combo text is parsed into the slider,
 * and the slider's Zoomed event rewrites the combo text and is passed on as this control's Zoomed.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GarreTix.Controls.ZoomControl
{
    public partial class ZoomControl : UserControl
    {
        #region Constructor     
        /// <summary>
        /// Constructor
        /// </summary>
        public ZoomControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        #region Zoomed
        /// <summary>
		/// Occurs when the zoom level changes
		/// </summary>
        public event ZoomedEventHandler Zoomed;

		/// <summary>
		/// Raises the Zoomed event
		/// </summary>
		/// <param name="e"></param>
        public void OnZoomed(EventArgs e)
        {
            if (Zoomed != null)
            {
                Zoomed(this, e);
            }
        }
        #endregion

        #endregion

        #region Public Methods

        #region Zoom

        /// <summary>
        /// Gets or sets the current zoom level
        /// </summary>
        public float Zoom
        {
            // Nothing is stored here; the slider clamps the value and raises Zoomed.
            get{ return zoomSlider.Zoom;}
            set{ zoomSlider.Zoom = value;}
        }

        #endregion

        #endregion 

        #region Event Handlers

        private void zoomSlider_Zoomed(object sender, EventArgs e)
        {
            // Shows the factor as a percent, so 1.5 becomes "150 %".
            this.zoomComboBox.Text = (Math.Round(zoomSlider.Zoom, 3) * 100).ToString() + " %";
            this.OnZoomed(new EventArgs());
        }

        private void zoomComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ParseAndApplyZoom();
        }

        private void ParseAndApplyZoom()
        {
            float zoom = 100;
            // The percent sign becomes a space before trimming, so "150 %" and "150%" both parse
            // to 150; text that fails to parse falls back to 100.
            if (!float.TryParse(zoomComboBox.Text.Replace('%', ' ').Trim(), out zoom))
            {
                zoom = 100;
            }
            // Percent to factor: 150 gives 1.5.
            zoomSlider.Zoom = (zoom / 100);
        }

        private void zoomComboBox_TextUpdate(object sender, EventArgs e)
        {
            ParseAndApplyZoom();
        }

        private void zoomOutButton_Zoom(object sender, ZoomButtonEventArgs e)
        {
            // Cancel is set when the step left the zoom unchanged at a limit, which stops the
            // button's repeat timer.
            e.Cancel = !zoomSlider.ZoomOut();
        }

        private void zoomInButton_Zoom(object sender, ZoomButtonEventArgs e)
        {
            e.Cancel = !zoomSlider.ZoomIn();
        }

        #endregion
    }
}
