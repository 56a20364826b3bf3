/*
 * Internal contract linking row numbers to pixel rectangles and points, plus row height and page
 * sizing.
 */
using System.Drawing;

namespace Aga.Controls.Tree
{
	internal interface IRowLayout
	{
		int PreferredRowHeight { get; set; }

		int PageRowCount { get; }

		int CurrentPageSize { get; }

		Rectangle GetRowBounds(int rowNo);

		int GetRowAt(Point point);

		int GetFirstRow(int lastPageRow);

		void ClearCache();
	}
}
