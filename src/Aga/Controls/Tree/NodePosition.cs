/*
 * Position relative to a node; Inside is zero and therefore the default.
 */
namespace Aga.Controls.Tree
{
	public enum NodePosition
	{
		Inside,
		Before,
		After
	}
}
