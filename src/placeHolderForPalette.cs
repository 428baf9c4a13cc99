using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// Holds the program's colour palette. Program.Main constructs it once at start, and the
    /// constructor hands the two theme colours to Program.themeColor1 (text, strong lines) and
    /// Program.themeColor2 (light backgrounds, frames) that the windows paint with.
    /// </summary>
    public class placeHolderForPalette : Form
    {
        private static readonly Color paletteTextColor = Color.FromArgb(21, 66, 139);
        private static readonly Color paletteBackColor = Color.FromArgb(191, 219, 255);

        public placeHolderForPalette()
        {
            this.Name = "placeHolderForPalette";
            this.ShowInTaskbar = false;
            this.Text = "zzEPG";

            Program.themeColor1 = paletteTextColor;
            Program.themeColor2 = paletteBackColor;
        }
    }
}
