using System.Web;
using System.Drawing;

namespace TormeTo.Models
{
	/// <summary>
	/// To keep bitmap much smaller in Mongo BSON, it is better to trim the bitmap of its useless part
	/// This class is used to flexibily handle trimmed drawing area.
	/// 
	/// Note: bitmap to BSON, requires max of 0.5 mb of size!! (500kb)
	/// </summary>
	public class ESLBitmapPositionCombo
	{
		/// <summary>
		/// Keeps the bitmap reference as given; disposing the bitmap elsewhere invalidates this
		/// combo.
		/// </summary>
		public ESLBitmapPositionCombo(Bitmap bmp, Point position)
		{
			this.bmp = bmp;
			this.position = position;
		}

		/// <summary>
		/// Drawn Area
		/// </summary>
		public Bitmap bmp { get; set; }

		/// <summary>
		/// to indicate at which top-left coordinate should the above bmp should be drawn on
		/// </summary>
		public Point position { get; set; }


	}
}
