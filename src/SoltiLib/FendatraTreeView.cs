using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public partial class FendatraTreeView : Form
    {
        public FendatraTreeView()
        {
            InitializeComponent();
        }

        public void AddFirstNode(string Text)
        {
            throw new NotImplementedException("FendatraTreeView.AddFirstNode");
        }

        public void AddNodeToCurrentParentNode(string Text, Color Color)
        {
            throw new NotImplementedException("FendatraTreeView.AddNodeToCurrentParentNode");
        }

        public void SetNewParentNode()
        {
            throw new NotImplementedException("FendatraTreeView.SetNewParentNode");
        }

        public void MoveToParentNode()
        {
            throw new NotImplementedException("FendatraTreeView.MoveToParentNode");
        }
    }
}
