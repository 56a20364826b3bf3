/*
 * Status values for a work item; Completed is zero, so it is the default value.
 */
namespace Aga.Controls.Threading
{
	public enum WorkItemStatus
	{
		Completed,
		Queued,
		Executing,
		Aborted
	}
}
