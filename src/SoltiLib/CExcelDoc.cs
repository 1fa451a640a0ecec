using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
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
        /// number cells, except codes that start with a zero. 0 when it worked, 1 when not.
        /// </summary>
        public static int ConvertFromCsvToXls(string CsvFile, string XlsFile, string Separator)
        {
            try
            {
                IWorkbook wb = XlsFile.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                ISheet sheet = wb.CreateSheet("SODA");
                int n = 0;
                foreach (List<string> cells in ReadCsv(Persistant.GetAll(CsvFile), Separator).Where(l => l.Count > 1 || l[0].Length > 0))
                {
                    IRow row = sheet.CreateRow(n++);
                    for (int c = 0; c < cells.Count; c++)
                    {
                        double d;
                        bool zeroFirst = cells[c].Length > 1 && cells[c][0] == '0' && char.IsDigit(cells[c][1]);
                        if (n > 1 && !zeroFirst && double.TryParse(cells[c].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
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
        /// The rows of CSV text; a value between quotes may hold the separator, a doubled quote
        /// or a line break.
        /// </summary>
        static List<List<string>> ReadCsv(string Text, string Separator)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < Text.Length; i++)
            {
                char c = Text[i];
                if (quoted)
                {
                    if (c != '"') cell.Append(c);
                    else if (i + 1 < Text.Length && Text[i + 1] == '"') cell.Append(Text[++i]);
                    else quoted = false;
                }
                else if (c == '"' && cell.Length == 0) quoted = true;
                else if (string.CompareOrdinal(Text, i, Separator, 0, Separator.Length) == 0)
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    i += Separator.Length - 1;
                }
                else if (c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    rows.Add(row);
                    row = new List<string>();
                }
                else if (c != '\r') cell.Append(c);
            }
            if (cell.Length > 0 || row.Count > 0)
            {
                row.Add(cell.ToString());
                rows.Add(row);
            }
            return rows;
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
