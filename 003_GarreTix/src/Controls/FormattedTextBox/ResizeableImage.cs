using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Common;

namespace GarreTix.Controls.FormattedTextBox
{
}
