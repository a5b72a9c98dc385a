using System.Drawing;

namespace ElleRen.Skinning
{
    /// <summary>
    /// Represents an appearance of the application
    /// </summary>
    public class ApplicationSkin
    {
        private Color menuColor1 = Color.White;
        private Color menuColor2 = Color.WhiteSmoke;
        private Color panelBackgroundColor1 = Color.Gray;
        /// <summary>
        /// Both panel background colours default to the same gray, so a two-colour panel draws as
        /// one flat colour.
        /// </summary>
        private Color panelBackgroundColor2 = Color.Gray;
        private Color barColor1 = Color.White;
        private Color barColor2 = Color.WhiteSmoke;
        private Font mainFont;
        private Font menuFont;
        private Font listFont;
        private Font startWithFont;
        private Font toolboxFont;
        /// <summary>
        /// Both hover colours and the border share one blue by default, so a default hover looks
        /// flat with a matching edge.
        /// </summary>
        private Color hoverButtonColor1 = Color.DodgerBlue;
        private Color hoverButtonColor2 = Color.DodgerBlue;
        private Color hoverButtonBorderColor = Color.DodgerBlue;
        private Color listBackgroundColor = Color.White;
        private Color listForeColor = Color.Black;        

        /// <summary>
        /// Gets or sets the main font
        /// </summary>
        public Font MainFont
        {
            get { return mainFont; }
            set { mainFont = value; }
        }
        
        /// <summary>
        /// Gets or sets the menu font
        /// </summary>
        public Font MenuFont
        {
            get { return menuFont; }
            set { menuFont = value; }
        }        

        /// <summary>
        /// Gets or sets the list font
        /// </summary>
        public Font ListFont
        {
            get { return listFont; }
            set { listFont = value; }
        }

        /// <summary>
        /// Null until assigned, like the other fonts.
        /// </summary>
        public Font StartWithFont
        {
            get { return startWithFont; }
            set { startWithFont = value; }
        }

        /// <summary>
        /// Gets or sets the menu color 1
        /// </summary>
        public Color MenuColor1
        {
            get { return menuColor1; }
            set { menuColor1 = value; }
        }

        /// <summary>
        /// Gets or sets the menu color 2
        /// </summary>
        public Color MenuColor2
        {
            get { return menuColor2; }
            set { menuColor2 = value; }
        }       

        /// <summary>
        /// Gets or sets the panel background color 1
        /// </summary>
        public Color PanelBackgroundColor1
        {
            get { return panelBackgroundColor1; }
            set { panelBackgroundColor1 = value; }
        }

        /// <summary>
        /// Gets or sets the panel background color 2
        /// </summary>
        public Color PanelBackgroundColor2
        {
            get { return panelBackgroundColor2; }
            set { panelBackgroundColor2 = value; }
        }

        /// <summary>
        /// Gets or sets the bar color 1
        /// </summary>
        public Color BarColor1
        {
            get { return barColor1; }
            set { barColor1 = value; }
        }

        /// <summary>
        /// Gets or sets the bar color 2
        /// </summary>
        public Color BarColor2
        {
            get { return barColor2; }
            set { barColor2 = value; }
        }

        /// <summary>
        /// Null until assigned, like the other fonts.
        /// </summary>
        public Font ToolboxFont
        {
            get { return toolboxFont; }
            set { toolboxFont = value; }
        }

        /// <summary>
        /// Gets or sets the hover button color 1
        /// </summary>
        public Color HoverButtonColor1
        {
            get { return hoverButtonColor1; }
            set { hoverButtonColor1 = value; }
        }

        /// <summary>
        /// Gets or sets the hover button color 2
        /// </summary>
        public Color HoverButtonColor2
        {
            get { return hoverButtonColor2; }
            set { hoverButtonColor2 = value; }
        }

        /// <summary>
        /// Gets or sets the hover button border color
        /// </summary>
        public Color HoverButtonBorderColor
        {
            get { return hoverButtonBorderColor; }
            set { hoverButtonBorderColor = value; }
        }

        /// <summary>
        /// Defaults to white, paired with a black ListForeColor for readable list text.
        /// </summary>
        public Color ListBackgroundColor
        {
            get { return listBackgroundColor; }
            set { listBackgroundColor = value; }
        }

        public Color ListForeColor
        {
            get { return listForeColor; }
            set { listForeColor = value; }
        }

        public ApplicationSkin()
        {            
        }
    }
}
