using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace SoltiLib
{
    /// <summary>
    /// Excel workbooks (.xls and .xlsx) through NPOI: a sheet to CSV and CSV to a workbook.
    /// </summary>
    public class CExcelDoc
    {
        /// <summary>
        /// The sheet read, from 1.
        /// </summary>
        public int m_ExcelSheetNumber = 1;
        IWorkbook m_Workbook = null;

        /// <summary>
        /// Writes the sheet m_ExcelSheetNumber as a CSV file, each cell as Excel shows it but
        /// numbers plain (1234.5, not "1,234.50", which the import would split at its comma): 0
        /// when it worked, 1 when the workbook could not be read.
        /// </summary>
        public int ConvertFromXlsToCsv3(string XlsFile, string CsvFile, string Separator = ",", bool Quotes = false)
        {
            try
            {
                using (FileStream fs = File.OpenRead(XlsFile)) m_Workbook = WorkbookFactory.Create(fs);
                ISheet sheet = m_Workbook.GetSheetAt(m_ExcelSheetNumber - 1);
                DataFormatter format = new DataFormatter(CultureInfo.InvariantCulture);
                IFormulaEvaluator eval = m_Workbook.GetCreationHelper().CreateFormulaEvaluator();
                List<string> lines = new List<string>();
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    List<string> cells = new List<string>();
                    if (row != null)
                        for (int c = 0; c < row.LastCellNum; c++)
                        {
                            ICell cell = row.GetCell(c);
                            string v = cell != null && cell.CellType == CellType.Numeric && !DateUtil.IsCellDateFormatted(cell)
                                ? cell.NumericCellValue.ToString(CultureInfo.InvariantCulture)
                                : format.FormatCellValue(cell, eval);
                            cells.Add(Quotes ? "\"" + v + "\"" : v);
                        }
                    lines.Add(string.Join(Separator, cells));
                }
                Persistant.Set(CsvFile, string.Join("\r\n", lines) + "\r\n");
                return 0;
            }
            catch (Exception ex)
            {
                Local.MsgBox("Impossible de lire " + XlsFile, "Cannot read " + XlsFile, ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Writes the CSV file as a workbook, .xls or .xlsx by the name of XlsFile; numbers become
        /// number cells. 0 when it worked, 1 when not.
        /// </summary>
        public static int ConvertFromCsvToXls(string CsvFile, string XlsFile, string Separator)
        {
            try
            {
                IWorkbook wb = XlsFile.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                ISheet sheet = wb.CreateSheet("SODA");
                string[] lines = Persistant.GetAll(CsvFile).Replace("\r", "").Split('\n');
                int n = 0;
                foreach (string line in lines.Where(l => l.Length > 0))
                {
                    IRow row = sheet.CreateRow(n++);
                    string[] cells = line.Split(new string[] { Separator }, StringSplitOptions.None);
                    for (int c = 0; c < cells.Length; c++)
                    {
                        double d;
                        if (n > 1 && double.TryParse(cells[c].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                            row.CreateCell(c).SetCellValue(d);
                        else
                            row.CreateCell(c).SetCellValue(cells[c]);
                    }
                }
                using (FileStream fs = File.Create(XlsFile)) wb.Write(fs);
                return 0;
            }
            catch (Exception ex)
            {
                Local.MsgBox("Impossible d'écrire " + XlsFile, "Cannot write " + XlsFile, ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Replaces Target by Text in the text cells of the last workbook read; All replaces every
        /// one, else the first.
        /// </summary>
        public void Replace2(string Target, string Text, bool All)
        {
            if (m_Workbook == null) return;
            for (int s = 0; s < m_Workbook.NumberOfSheets; s++)
                foreach (IRow row in m_Workbook.GetSheetAt(s))
                    foreach (ICell cell in row.Cells)
                    {
                        if (cell.CellType != CellType.String || !cell.StringCellValue.Contains(Target)) continue;
                        cell.SetCellValue(cell.StringCellValue.Replace(Target, Text));
                        if (!All) return;
                    }
        }
    }
}
