namespace Aga.Controls.Tree.NodeControls
{
    /// <summary>One part of a tree row, bound to a property of the row's item.</summary>
    public abstract class NodeControl
    {
        public string DataPropertyName { get; set; }
    }

    /// <summary>A three-state check box bound to a CheckState property of the row's item.</summary>
    public class NodeCheckBox : NodeControl
    {
        public NodeCheckBox(string dataPropertyName)
        {
            DataPropertyName = dataPropertyName;
        }
    }
}
