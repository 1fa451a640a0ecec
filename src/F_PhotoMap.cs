using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// The map of the locations (column "Emplacement"): the picture named Emplacement in the
    /// PHOTO folder.
    /// </summary>
    public partial class F_PhotoMap : Form
    {
        const string MAP = "Emplacement";

        public F_PhotoMap()
        {
            InitializeComponent();
        }

        private void F_PhotoMap_Load(object sender, EventArgs e)
        {
            string file = CPhotoAlbum2.GetPhotoFile(MAP);
            if (file == null)
            {
                labelMissing.Text = Local.Text("Pas de plan des emplacements : PHOTO\\" + MAP + ".jpg", "No map of the locations: PHOTO\\" + MAP + ".jpg");
                return;
            }
            labelMissing.Visible = false;
            // Read from memory, so the file stays free to be replaced while the map is shown.
            pictureBox1.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
