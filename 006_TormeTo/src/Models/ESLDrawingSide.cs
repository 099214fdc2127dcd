using System.Web;

namespace TormeTo.Models
{
	/// <summary>
	/// This is regarding the colors of the pertaining tag according to its ESL model.
	/// </summary>
	public class ESLDrawingSide
	{
		/// <summary>
		/// Each side takes NONE unless ESLInkColor.getDrawingSideColors sets it.
		/// </summary>
		public ESLInkColor.colors_enum left { get; set; }
		public ESLInkColor.colors_enum right { get; set; }


		/// <summary>
		/// For example "black : white".
		/// </summary>
		public override string ToString()
		{
			return left.ToString() + " : " + right.ToString();
		}
	}
}
