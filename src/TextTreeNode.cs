/*
 * Windows Forms tree node that holds an extra string beside its displayed Text, read and written
 * through a getter and setter.
 */
using System.Windows.Forms;

public sealed class TextTreeNode : TreeNode
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string nodeText;

    public TextTreeNode()
    {
        SetNodeText(string.Empty);
    }

    public TextTreeNode(string text)
        : base(text)
    {
        // Only the displayed label gets the argument; the stored string starts empty.
        SetNodeText(string.Empty);
    }

    public string GetNodeText()
    {
        return nodeText;
    }

    public void SetNodeText(string text)
    {
        nodeText = text;
    }
}
