/*
 * Writes a DataTable as an Excel 2003 XML (SpreadsheetML) workbook with one sheet named Log.
 * ExportExcel opens the output and writes the Workbook, Worksheet and Table elements. It then
 * writes a header row and one Row per data row, sending every value through WriteCell. WriteCell
 * wraps each value as a String-typed Cell/Data pair. Both methods put every element and ss
 * attribute in the same namespace string, so one change to ss affects all of them.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 日志导出Excel
    /// </summary>
    public static class LogExcel
    {
        /// <summary>
        /// Writes the table to folder/name.xls as an Excel 2003 XML workbook: one header row with the
        /// column names, then one row per data row, every cell as text.
        /// </summary>
        public static void ExportExcel(string folder, string name, DataTable table)
        {
            // Creates the folder, and any missing parent folders, when absent. An existing file of
            // the same name is overwritten by XmlWriter.Create.
            Directory.CreateDirectory(folder);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (XmlWriter w = XmlWriter.Create(Path.Combine(folder, name + ".xls"), settings))
            {
                // This processing instruction lets the .xls open in Excel even though its contents
                // are XML.
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                // Binds the ss prefix to the same namespace, so Name and Type come out as ss:Name
                // and ss:Type. Unprefixed attributes would not be in the spreadsheet namespace.
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("Worksheet", ss);
                w.WriteAttributeString("Name", ss, "Log");
                w.WriteStartElement("Table", ss);
                w.WriteStartElement("Row", ss);
                foreach (DataColumn col in table.Columns)
                {
                    WriteCell(w, ss, col.ColumnName);
                }
                w.WriteEndElement();
                foreach (DataRow row in table.Rows)
                {
                    w.WriteStartElement("Row", ss);
                    foreach (DataColumn col in table.Columns)
                    {
                        // Convert.ToString turns DBNull into an empty string, so null fields give
                        // empty cells. Numbers and dates become text in the current culture.
                        WriteCell(w, ss, Convert.ToString(row[col]));
                    }
                    w.WriteEndElement();
                }
                // Closes Table, Worksheet and Workbook in that order. Disposing the writer at the
                // end of the using block flushes it to the file.
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        private static void WriteCell(XmlWriter w, string ss, string text)
        {
            w.WriteStartElement("Cell", ss);
            w.WriteStartElement("Data", ss);
            w.WriteAttributeString("Type", ss, "String");
            w.WriteString(text);
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
