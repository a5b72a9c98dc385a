namespace GarreTix.Ribbon.RibbonForms;

/// <summary>
/// A borderless overlay whose background image is drawn over a key colour that is made see-through,
/// so only what the image paints shows above the windows below.
/// </summary>
public class AlphaBlendForm : Form
{
    private static readonly Color KeyColor = Color.Magenta;

    public AlphaBlendForm()
    {
        FormBorderStyle = FormBorderStyle.None;
        ShowInTaskbar = false;
        BackColor = KeyColor;
        TransparencyKey = KeyColor;
        BackgroundImageLayout = ImageLayout.None;
    }
}
