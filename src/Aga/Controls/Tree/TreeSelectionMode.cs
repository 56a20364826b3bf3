/*
 * Tree selection modes; Single is zero and therefore the default.
 */
using System;

namespace Aga.Controls.Tree
{
	public enum TreeSelectionMode
	{
		Single,
		Multi,
		MultiSameParent
	}
}
