/*
 * Five image scaling options; Clip is zero and therefore the default.
 */
namespace Aga.Controls.Tree
{
	public enum ImageScaleMode
	{
		Clip,
		Fit,
		ScaleDown,
		ScaleUp,
		AlwaysScale
	}

}
