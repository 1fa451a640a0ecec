/*
 * Gives the tests that drive the expert tools their helpers. These helpers write input files and
 * workbooks into the sandbox folder, read the database back, open the tools window, and script its
 * file and fill dialogs through Then. A fake xdg-open on PATH records the files the program opens,
 * and Opened reads that record back. The record lands in the sandbox folder because that folder is
 * the process's working directory, which child processes inherit.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace SODA.Tests
{
    public sealed partial class Sandbox
    {
        /// <summary>Files opened with xdg-open are listed in opened.txt instead.</summary>
        public static void FakeOpener()
        {
            string dir = Path.Combine(Path.GetTempPath(), "soda-test-opener");
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "xdg-open");
            // The script appends its first argument to opened.txt in its own working directory.
            File.WriteAllText(script, "#!/bin/sh\nprintf '%s\\n' \"$1\" >> opened.txt\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The fake folder goes first so it is found before any system xdg-open. It is added
            // only once, so repeated calls do not keep lengthening PATH.
            if (!path.StartsWith(dir)) Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
        }

        public string[] Opened()
        {
            // The script runs in its own process, so this waits up to 50 × 20 ms = 1 s for the
            // file to appear. It returns an empty array if nothing was opened.
            for (int i = 0; i < 50 && !File.Exists(FilePath("opened.txt")); i++) System.Threading.Thread.Sleep(20);
            return File.Exists(FilePath("opened.txt")) ? File.ReadAllLines(FilePath("opened.txt")) : new string[0];
        }

        public string WriteFile(string Name, string Text)
        {
            File.WriteAllText(FilePath(Name), Text);
            return FilePath(Name);
        }

        /// <summary>A workbook (.xls or .xlsx by its name); numbers show as 1,234.50.</summary>
        public string Workbook(string Name, int Sheet, params object[][] Rows)
        {
            // A name ending in ".xls" gets the HSSF format, and any other name gets XSSF.
            IWorkbook wb = Name.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ICellStyle number = wb.CreateCellStyle();
            number.DataFormat = wb.CreateDataFormat().GetFormat("#,##0.00");
            // Sheet is counted from 1: a value of 3 adds Sheet1 and Sheet2 first, so Data is the
            // third sheet.
            for (int s = 1; s < Sheet; s++) wb.CreateSheet("Sheet" + s);
            ISheet sheet = wb.CreateSheet("Data");
            for (int r = 0; r < Rows.Length; r++)
            {
                // A null row leaves a gap, and later rows keep their indices.
                if (Rows[r] == null) continue;
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < Rows[r].Length; c++)
                {
                    ICell cell = row.CreateCell(c);
                    if (Rows[r][c] is string) cell.SetCellValue((string)Rows[r][c]);
                    else
                    {
                        cell.SetCellValue(Convert.ToDouble(Rows[r][c]));
                        cell.CellStyle = number;
                    }
                }
            }
            using (FileStream fs = File.Create(FilePath(Name))) wb.Write(fs);
            return FilePath(Name);
        }

        public DataTable Query(string Sql)
        {
            CSODALib lib = new CSODALib();
            DataTable t = new DataTable();
            lib.Open();
            lib.LoadTable(Sql, t);
            lib.Close();
            return t;
        }

        public static string[] Column(DataTable Table, string Name)
        {
            // Convert.ToString turns DBNull into "".
            return Table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[Name])).ToArray();
        }

        /// <summary>The expert tools, shown, as Ctrl+Tools opens them.</summary>
        public F_ToolBox2 Expert()
        {
            // The window stays open, and the caller closes it.
            F_ToolBox2 tools = new F_ToolBox2();
            tools.Show();
            Pump();
            return tools;
        }

        public static Control Named(Control Parent, string Name)
        {
            return Find(Parent, c => c.Name == Name);
        }

        public static void Press(Control Parent, string Name)
        {
            ((Button)Named(Parent, Name)).PerformClick();
        }

        /// <summary>The next file dialog picks this file, whatever its filter shows.</summary>
        public void ChooseFile(string File)
        {
            Then(f =>
            {
                // The editable combo is the file name box, and the filter list is skipped. Typing
                // the full path picks the file whatever the filter shows.
                Find(f, c => c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList).Text = File;
                ((Button)Find(f, c => c is Button && c.Text == "Open")).PerformClick();
                return true;
            });
        }

        /// <summary>The next dialog gets these texts in its controls, then its OK button is pressed.</summary>
        public void Fill(params string[] NameValues)
        {
            Then(f =>
            {
                // NameValues are control name and text pairs. An odd count or a missing
                // AcceptButton throws inside Tick, which records the error and cancels the dialog.
                for (int i = 0; i < NameValues.Length; i += 2)
                    Named(f, NameValues[i]).Text = NameValues[i + 1];
                ((Button)f.AcceptButton).PerformClick();
                return true;
            });
        }
    }
}
