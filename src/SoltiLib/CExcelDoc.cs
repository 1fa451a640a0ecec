using System;

namespace SoltiLib
{
    public class CExcelDoc
    {
        public int m_ExcelSheetNumber = 1;

        public int ConvertFromXlsToCsv3(string XlsFile, string CsvFile, string Separator = ",", bool Quotes = false)
        {
            throw new NotImplementedException("CExcelDoc.ConvertFromXlsToCsv3");
        }

        public static int ConvertFromCsvToXls(string CsvFile, string XlsFile, string Separator)
        {
            throw new NotImplementedException("CExcelDoc.ConvertFromCsvToXls");
        }

        public void Replace2(string Target, string Text, bool All)
        {
            throw new NotImplementedException("CExcelDoc.Replace2");
        }
    }
}
