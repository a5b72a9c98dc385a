/*
 * Holds one heading's number string, text and page number as mutable values, set together by the
 * constructor and changeable afterwards through the properties.
 */
namespace ElleRen.Core.TextRendering
{
	public class HeadingInfo
	{
		private string number;
		private string text;
		private int pageNumber;

		public string Number
		{
			get { return number; }
			set { number = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public int PageNumber
		{
			get { return pageNumber; }
			set { pageNumber = value; }
		}

		public HeadingInfo(string number, string text, int pageNumber)
		{
			this.number = number;
			this.text = text;
			this.pageNumber = pageNumber;
		}
	}
}
