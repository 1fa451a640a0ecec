using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SODA.Tests
{
    /// <summary>
    /// The main screen's grids and search boxes.
    /// </summary>
    public sealed partial class Sandbox
    {
        public DataGridView Grid(string Name = "DGV1")
        {
            return Field<DataGridView>(Screen, Name);
        }

        /// <summary>The values of a column of the grid, top row first.</summary>
        public string[] Column(string Name, string Grid = "DGV1")
        {
            return this.Grid(Grid).Rows.Cast<DataGridViewRow>().Select(r => SoltiLib.Tools.ConvToString(r.Cells[Name].Value)).ToArray();
        }

        public int RowOf(string Reference, string Grid = "DGV1")
        {
            return Array.IndexOf(Column("Reference", Grid), Reference);
        }

        /// <summary>
        /// The next dialog runs Steps from its own loop once it is shown, so the dialogs that
        /// Steps open are answered in turn.
        /// </summary>
        public void ThenLater(Action<Form> Steps)
        {
            Then(f => { f.BeginInvoke((Action)(() => Steps(f))); return true; });
        }

        /// <summary>A screen member raised as the user raises it: a click, a key.</summary>
        public void Click(string Handler, params object[] Args)
        {
            Call(Screen, Handler, Args.Length == 0 ? new object[] { null, EventArgs.Empty } : Args);
            Pump();
        }

        /// <summary>The back colour the grid paints the cell with.</summary>
        public Color Paint(string Grid, int Col, int Row)
        {
            DataGridView grid = this.Grid(Grid);
            DataGridViewCellStyle style = new DataGridViewCellStyle { BackColor = Color.Empty };
            DataGridViewCellPaintingEventArgs e = new DataGridViewCellPaintingEventArgs(grid, grid.CreateGraphics(), Rectangle.Empty, Rectangle.Empty,
                Row, Col, DataGridViewElementStates.None, grid.Rows[Row].Cells[Col].Value, null, "", style, null, DataGridViewPaintParts.All);
            Raise(grid, "OnCellPainting", e);
            return style.BackColor;
        }

        /// <summary>Raises an event of the control as the control itself does.</summary>
        public static void Raise(Control Target, string OnEvent, EventArgs Args)
        {
            Target.GetType().GetMethod(OnEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, new[] { Args.GetType() }, null).Invoke(Target, new object[] { Args });
            Pump();
        }
    }
}
