/*
 * Flags for grid lines; HorizontalAndVertical is 3, both bits combined.
 */
using System;

namespace Aga.Controls.Tree
{
	[Flags]
	public enum GridLineStyle
	{
		None = 0,
		Horizontal = 0x01,
		Vertical = 0x02,
		HorizontalAndVertical = Horizontal | Vertical
	}
}
