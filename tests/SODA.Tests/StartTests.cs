using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SODA.Tests
{
    public class StartTests
    {
        const string CSV = "Reference;Designation;Quantite;Emplacement\nA001;Vis;120;A1\nA002;Ecrou;300;A2\nA003;Clou;80;B1\n";

        [Fact]
        public void NewDataThenStartShowsTheRows()
        {
            using (Sandbox sb = new Sandbox())
            {
                File.WriteAllText(sb.FilePath("in.csv"), CSV);
                F_ToolBox2 tools = new F_ToolBox2();
                tools.Show();
                Sandbox.Pump();
                sb.Answer(DialogResult.Yes);
                sb.PickFile(sb.FilePath("in.csv"));
                sb.Answer(DialogResult.OK);
                tools.NewSodaBase(false);
                Assert.Equal("3 lignes importées", sb.Messages[1]);

                sb.Start();
                DataGridView grid = Sandbox.Field<DataGridView>(sb.Screen, "DGV1");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("A003", grid.Rows[0].Cells["Reference"].Value);
            }
        }
    }
}
