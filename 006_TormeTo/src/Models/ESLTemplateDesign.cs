using System;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;

using System.Drawing;

namespace TormeTo.Models
{
	/// <summary>
	/// This holds all the template items to print on
	/// </summary>
	public class ESLTemplateObject
	{
		/// <summary>
		/// Items drawn per column, which others can position against through Relativity.
		/// </summary>
		public List<ESLTemplateItem> column { get; set; }

		public List<ESLTemplateItem> misc { get; set; }

		/// <summary>
		/// Path of the image that the items are drawn on.
		/// </summary>
		public string baseImagePath { get; set; }
	}

	public class ESLTemplateItem
	{
		public string name { get; set; }

		/// <summary>
		/// Top-left point; it may be derived from relativePosition instead of fixed.
		/// </summary>
		public Point position { get; set; }
		public SizeF size { get; set; }
		
		/// <summary>
		/// Align = where does it align to? Left, right, centre, top ?
		/// </summary>
		public StringAlignment align { get; set; }

		public Font font { get; set; }

		public ESLInkColor color { get; set; }

		public Type type { get; set; }

		/// <summary>
		/// Null means the item uses its own position.
		/// </summary>
		public Relativity relativePosition { get; set; }

		public enum Type { 
			Text, QR, Barcode
		}

		/// <summary>
		/// Relativity = based on which item does this item derives its position
		/// This aids in production of ESL, when column size changes, all items based on the changed column size
		/// shall derive their positions automatically without supervision
		/// </summary>
		public class Relativity
		{
			/// <summary>
			/// Must match the name of another item in the same template.
			/// </summary>
			public string templateItemName { get; set; }
			public Side side { get; set; }
			
			public enum Side { 
				Left, Right, Top, Bottom
			}
		}
		
	}
}
