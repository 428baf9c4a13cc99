using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1 {
	/// <summary>
	/// The coloured strip at the left of every programme button of the TV guide. It is never shown
	/// itself: tvGuide.UpdateButtonsSideBar sets its size and colours and draws it into the
	/// button's background image.
	/// </summary>
	public class ColorBar : KryptonGroup {
		public ColorBar() {
			// Color1 (the programme's tint) runs into Color2 from left to right.
			StateCommon.Back.ColorStyle = PaletteColorStyle.Linear;
			StateCommon.Back.ColorAngle = 0;
			StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
			StateCommon.Border.Color1 = Color.FromArgb(213, 213, 213);
		}
	}
}
