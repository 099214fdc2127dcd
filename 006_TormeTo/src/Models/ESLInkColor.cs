using System.Web;

namespace TormeTo.Models
{
	/// <summary>
	/// Foreground and background ink pair for one ESL item.
	/// </summary>
	public class ESLInkColor
	{
		public colors_enum foreground { get; set; }
		public colors_enum background { get; set; }

		public enum colors_enum
		{
			NONE = 0,
			white = 1,
			colored = 2,
			black = 3,
		}
		
		/// <summary>
		/// Call this method to interpret the combination of 2 colors (i.e. foreground and backgroud) into the colors of
		/// each drawing side according to a table documented in confluence 
		/// (ESL user manual > 3. Messages of the instructions > 3.1 Frequently used messages to individual ESL > ESLM009 (8.0", Dual color, BLE, BSI, SW) ).
		/// </summary>
		/// <returns></returns>
		public ESLDrawingSide getDrawingSideColors()
		{
			ESLDrawingSide res = new ESLDrawingSide();

			// Later checks may override left, so the order of these blocks matters.
			if (this.background == colors_enum.colored) {
				res.left = colors_enum.black;
			}

			if (this.foreground == colors_enum.black)
			{
				res.right = colors_enum.black;
			}

			// Runs after the background check, so a colored foreground wins left as white.
			if (this.foreground == colors_enum.colored)
			{
				res.left = colors_enum.white;
			}

			// Combinations matching no rule leave a side as NONE.
			if (this.foreground == colors_enum.white && this.background == colors_enum.black)
			{
				res.right = colors_enum.white;
			}

			return res;
		}
	}
}
