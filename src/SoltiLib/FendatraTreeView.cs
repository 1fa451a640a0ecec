using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Shows a tree of texts built from the top: the first node, then nodes added under the
    /// current parent node, which moves down to the last node added or back up.
    /// </summary>
    public partial class FendatraTreeView : Form
    {
        TreeNode m_Parent = null;
        TreeNode m_Last = null;

        public FendatraTreeView()
        {
            InitializeComponent();
        }

        public void AddFirstNode(string Text)
        {
            m_Last = m_Parent = treeView1.Nodes.Add(Text);
        }

        public void AddNodeToCurrentParentNode(string Text, Color Color)
        {
            m_Last = m_Parent.Nodes.Add(Text);
            m_Last.ForeColor = Color;
        }

        /// <summary>
        /// The last node added becomes the parent of the next ones.
        /// </summary>
        public void SetNewParentNode()
        {
            m_Parent = m_Last;
        }

        public void MoveToParentNode()
        {
            if (m_Parent.Parent != null) m_Parent = m_Parent.Parent;
        }

        private void FendatraTreeView_Load(object sender, EventArgs e)
        {
            treeView1.ExpandAll();
        }
    }
}
