/*
 * Incremental search modes; None is zero, so search defaults to off.
 */
namespace Aga.Controls.Tree
{
	public enum IncrementalSearchMode
	{
		None,
		Standard,
		Continuous
	}
}
