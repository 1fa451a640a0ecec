/*
 * Drives the program's help window, photo display, daily database backup, inactivity logout and
 * licence prompt through a Sandbox that holds the settings, the files and the started screen.
 * Private handlers are called by name, and the tests check the messages shown, the files written
 * and the forms opened. Dialogs are handled by setting up answers or callbacks before the call
 * that raises them, so the order of steps within each test matters.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SoltiLib;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// Help, photos, the daily backup and logout timer, and the licence at start.
    /// </summary>
    public class HelpPhotoBackupLicenceTests
    {
        [Fact]
        public void HelpMailsThroughTheServerOfTheSettingsAndOpensTheRest()
        {
            // A local mail server receives what the help window sends; its port goes into the
            // settings so the program's mail reaches it.
            using (Sandbox.MailServer server = new Sandbox.MailServer())
            using (Sandbox sb = new Sandbox("MAIL:SERVER=127.0.0.1", "MAIL:PORT=" + server.Port, "MAIL:SUPPORT=support@example.org"))
            {
                // Launches are written to opened.txt instead of opening programs, so the test can
                // read back what was opened.
                Sandbox.FakeOpener();
                string launched = sb.FilePath("opened.txt");
                sb.Start();
                Sandbox.Call(sb.Screen, "button_Help_Click", null, EventArgs.Empty);
                SoltiHelp help = Application.OpenForms.OfType<SoltiHelp>().Single();

                // The mail dialog is filled in by this callback, and the text typed here must
                // reappear in the body of the first mail.
                sb.Then(f =>
                {
                    Sandbox.Find(f, c => c is TextBox).Text = "Le stock ne bouge pas";
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
                // One OK is set up before each confirmation: the first for the mail, the second
                // for sending the files.
                sb.Answer(DialogResult.OK);
                Sandbox.Call(help, "buttonMail_Click", null, EventArgs.Empty);
                sb.Answer(DialogResult.OK);
                Sandbox.Call(help, "buttonSendFile_Click", null, EventArgs.Empty);
                Assert.Equal("Message envoyé à support@example.org", sb.Messages.Last());
                // The first mail carries the typed text and the settings file, the second the
                // database, so sending the files yields two mails.
                Assert.Contains("Le stock ne bouge pas", server.Mails[0]);
                Assert.Contains("filename=GSM.ini", server.Mails[0]);
                Assert.Contains("filename=GSM.mdb", server.Mails[1]);

                // The first manual click runs with no Soda.pdf present; the second runs after the
                // file is written and opens it. Both count toward the three launches expected
                // below.
                Sandbox.Call(help, "buttonManual_Click", null, EventArgs.Empty);
                File.WriteAllText(sb.FilePath("Soda.pdf"), "%PDF-1.4");
                Sandbox.Call(help, "buttonManual_Click", null, EventArgs.Empty);
                sb.Answer(DialogResult.OK);
                // Without SODA-MAJ.zip the update stops with a message; an empty zip is enough for
                // the second click to launch the update batch.
                Sandbox.Call(help, "buttonUpdate_Click", null, EventArgs.Empty);
                Assert.Equal("Pas de mise à jour : SODA-MAJ.zip est absent", sb.Messages.Last());
                File.WriteAllText(sb.FilePath("SODA-MAJ.zip"), "");
                Sandbox.Call(help, "buttonUpdate_Click", null, EventArgs.Empty);
                // Launches land in the file after the click returns, so this polls up to 100 times
                // at 100 ms, about 10 seconds, until three lines are there.
                for (int i = 0; i < 100 && (!File.Exists(launched) || File.ReadAllLines(launched).Length < 3); i++) Thread.Sleep(100);
                // The lines are sorted ordinally so the check does not rest on the order in which
                // the launches were written.
                Assert.Equal(new[] { "Soda.pdf", "https://www.stock-vendor.example/gestion-stock-soda.html", "soda-update.bat" },
                    File.ReadAllLines(launched).OrderBy(l => l, StringComparer.Ordinal));
                help.Close();
            }
        }

        /// <summary>
        /// Writes a blank image 20 pixels high with the given width and format; the width lets a
        /// test tell which file a form loaded.
        /// </summary>
        static void Picture(string File, ImageFormat Format, int Width)
        {
            using (Bitmap bmp = new Bitmap(Width, 20)) bmp.Save(File, Format);
        }

        static Image Photo(Sandbox Sb)
        {
            // Reads the image in the screen's photo form, so a right click must have opened that
            // form first.
            return ((PictureBox)Sandbox.Find(Sandbox.Field<Form>(Sb.Screen, "m_PhotoForm"), c => c is PictureBox)).Image;
        }

        static void Click(Sandbox Sb, int Row, string Column, MouseButtons Button)
        {
            // Calls the grid's mouse-down handler directly with a single-click event at the named
            // column and the given row.
            DataGridView grid = Sandbox.Field<DataGridView>(Sb.Screen, "DGV1");
            Sandbox.Call(Sb.Screen, "dataGridView1_CellMouseDown", grid,
                new DataGridViewCellMouseEventArgs(grid.Columns[Column].Index, Row, 0, 0, new MouseEventArgs(Button, 1, 0, 0, 0)));
        }

        [Fact]
        public void RightClickShowsTheRowPhotoAndEmplacementTheMap()
        {
            // Photo=1 turns on the photo lookup; the photos are placed in PHOTO under the sandbox.
            using (Sandbox sb = new Sandbox("DIVERS:Photo=1"))
            {
                sb.NewData(ScanBatchTests.CSV);
                Directory.CreateDirectory(sb.FilePath("PHOTO"));
                // Widths 30, 40 and 60 keep the three pictures apart, and the upper-case JPG
                // extension checks that the lookup does not need lower case.
                Picture(sb.FilePath("PHOTO/A001.png"), ImageFormat.Png, 30);
                Picture(sb.FilePath("PHOTO/A002.JPG"), ImageFormat.Jpeg, 40);
                Picture(sb.FilePath("PHOTO/Emplacement.png"), ImageFormat.Png, 60);
                sb.Start();

                // The rows come newest first: A003, A002, A001.
                Click(sb, 2, "Designation", MouseButtons.Right);
                // Row 2 is A001, so its PNG is shown even though the click is on Designation.
                Assert.Equal(ImageFormat.Png.Guid, Photo(sb).RawFormat.Guid);
                Click(sb, 1, "Emplacement", MouseButtons.Right);
                Assert.Equal(ImageFormat.Jpeg.Guid, Photo(sb).RawFormat.Guid);
                // Row 0 is A003, which has no photo, so an OK is set up for the error message.
                sb.Answer(DialogResult.OK);
                Click(sb, 0, "Reference", MouseButtons.Right);
                Assert.Equal("Impossible de lier la photo, erreur : 1", sb.Messages.Last());

                // A left click on Emplacement opens the map form; the 60-pixel width proves that
                // it loaded Emplacement.png.
                sb.Then(f =>
                {
                    Assert.Equal(60, Sandbox.Field<PictureBox>(f, "pictureBox1").Image.Width);
                    f.Close();
                    return true;
                });
                Click(sb, 0, "Emplacement", MouseButtons.Left);

                // Only the picture types of the mode are looked for.
                CPhotoAlbum2.SetMode(1);
                // In mode 1 the PNG of A001 is not found, while the JPG of A002 still is.
                Assert.Null(CPhotoAlbum2.GetPhotoFile("A001"));
                Assert.EndsWith("A002.JPG", CPhotoAlbum2.GetPhotoFile("A002"));
            }
        }

        [Fact]
        public void DailyBackupCopiesTheDatabaseOnceADay()
        {
            // A unique temporary folder keeps runs apart; it is deleted once the sandbox is
            // disposed.
            string folder = Path.Combine(Path.GetTempPath(), "soda-backup-" + Guid.NewGuid().ToString("N"));
            using (Sandbox sb = new Sandbox("DIVERS:Sauvegarde=" + folder))
            {
                sb.NewData(ScanBatchTests.CSV);
                sb.Start();
                // The copy goes in a subfolder named by the weekday number, 0 for Sunday up to 6
                // for Saturday.
                string copy = Path.Combine(folder, ((int)DateTime.Now.DayOfWeek).ToString(), "GSM.mdb");
                Assert.Equal(File.ReadAllBytes(sb.FilePath("GSM.mdb")), File.ReadAllBytes(copy));
                // Deleting the copy and restarting on the same day shows that a second start makes
                // no new copy.
                File.Delete(copy);
                sb.Main.Close();
                sb.Start();
                Assert.False(File.Exists(copy));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LogoutTimerEndsTheProgramAfterLogoutTicks()
        {
            using (Sandbox sb = new Sandbox("DIVERS:Logout=2"))
            {
                sb.Start();
                // Resets the shared static inactivity counter so that activity from earlier steps
                // does not count.
                UC_SODA.m_WatchDogLogout = 0;
                // With Logout=2, three ticks leave the window open and the fourth closes it; Pump
                // lets the close run.
                for (int i = 0; i < 3; i++) Sandbox.Call(sb.Screen, "Timer1_Tick", null, EventArgs.Empty);
                Sandbox.Pump();
                Assert.True(sb.Main.Visible);
                Sandbox.Call(sb.Screen, "Timer1_Tick", null, EventArgs.Empty);
                Sandbox.Pump();
                Assert.False(sb.Main.Visible);
            }
        }

        [Fact]
        public void PastThirtyProductsTheLicenceIsAskedAndStaysInForce()
        {
            // January to May the code lets the program go on without a licence; it nags the rest
            // of the year.
            bool nags = DateTime.Now.Month >= 6;
            using (Sandbox sb = new Sandbox())
            {
                // Builds 31 products, one more than the free limit of 30, so the restart after the
                // import meets the licence prompt.
                sb.NewData("Reference;Designation;Quantite;Emplacement\n" + string.Concat(Enumerable.Range(1, 31).Select(i => "L" + i + ";Article;" + i + ";C\n")));
                // New data ends with a restart, which asks the dialogs to end: that is done first.
                Sandbox.Pump();
                // Messages before this index belong to the import; the indexes after it are
                // checked against the licence steps.
                int before = sb.Messages.Count;
                // Answers in order: OK to the limit message, Yes to having a licence number, the
                // code form filled in by the callback, then OK to the restart notice.
                sb.Answer(DialogResult.OK);
                sb.Answer(DialogResult.Yes);
                sb.Then(f =>
                {
                    Assert.IsType<InputCodeForm>(f);
                    Sandbox.Find(f, c => c is TextBox).Text = "123456";
                    ((Button)Sandbox.Find(f, c => c.Text == "OK")).PerformClick();
                    return true;
                });
                sb.Answer(DialogResult.OK);
                // Suicide ends this program and starts a new one; here it only ends the windows,
                // so what the old program would still show ends at once.
                sb.Start();
                Assert.Equal(new[] { "Vous avez déja un No de licence ?", "L'application va redémarrer" }, sb.Messages.Skip(before + 1));
                Assert.StartsWith("La version gratuite est limitée à 30 produits.", sb.Messages[before]);
                // Reads the settings file back to confirm that the typed number was stored as
                // LICENCE1.
                CSession ini = new CSession();
                ini.Open(sb.FilePath("GSM.ini"));
                Assert.Equal("123456", ini.Get("DIVERS", "LICENCE1"));

                // The restarted program finds the number, which the licence check refuses.
                before = sb.Messages.Count;
                sb.Answer(DialogResult.OK);
                // After the restart No is answered, and from June on two more OKs are needed for
                // the extra messages.
                sb.Answer(DialogResult.No);
                if (nags)
                {
                    sb.Answer(DialogResult.OK);
                    sb.Answer(DialogResult.OK);
                }
                sb.Start();
                Assert.StartsWith("La version gratuite", sb.Messages[before]);
                // The stored number is refused, so the licence value stays empty.
                Assert.Equal("", Pro.GetS());
            }
        }
    }
}
