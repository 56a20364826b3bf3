/*
 * Vertical alignment options; Center is 2, after Top and Bottom.
 */
namespace Aga.Controls.Tree
{
	public enum VerticalAlignment
	{
		Top,
		Bottom,
		Center
	}
}
