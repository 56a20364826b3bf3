/*
 * Four selection drawing modes; None is zero and therefore the default.
 */
namespace Aga.Controls.Tree
{
	public enum DrawSelectionMode
	{
		None,
		Active,
		Inactive,
		FullRowSelect
	}
}
