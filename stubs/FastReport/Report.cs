// Stand-in for FastReport (a report designer and renderer which no package registry serves): it
// does not lay out the template. Prepare lists the registered data, and the PDF export writes
// that list as a plain PDF document, so that the controllers' code runs and hands back a file.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FastReport.Export.Pdf;

namespace FastReport
{
    public class Report
    {
        private readonly List<KeyValuePair<string, DataTable>> data = new List<KeyValuePair<string, DataTable>>();
        private string name = "Report";
        private List<string> lines = new List<string>();

        /// <summary>Loads a report template (.frx) from a file.</summary>
        public void Load(string fileName)
        {
            using (Stream stream = File.OpenRead(fileName))
            {
                Load(stream);
            }
            if (name == "Report") name = Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>Loads a report template (.frx): an XML document whose root is the report.</summary>
        public void Load(Stream stream)
        {
            XElement root = XDocument.Load(stream).Root;
            name = (string)root.Attribute("ReportInfo.Name") ?? "Report";
        }

        public void RegisterData(DataSet data)
        {
            foreach (DataTable table in data.Tables) this.data.Add(new KeyValuePair<string, DataTable>(table.TableName, table));
        }

        public void RegisterData(DataTable data, string name)
        {
            this.data.Add(new KeyValuePair<string, DataTable>(name, data));
        }

        /// <summary>Builds the lines of the report: its name, then each data source with its rows.</summary>
        public void Prepare()
        {
            lines = new List<string> { name, string.Empty };
            foreach (var source in data)
            {
                DataTable table = source.Value;
                lines.Add(source.Key);
                lines.Add(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                {
                    lines.Add(string.Join(" | ", row.ItemArray.Select(v => Convert.ToString(v))));
                }
                lines.Add(string.Empty);
            }
        }

        /// <summary>Writes the prepared report to the stream, which is left at its end.</summary>
        public void Export(PDFExport export, Stream stream)
        {
            export.Write(lines, stream);
        }

        /// <summary>Writes the prepared report to a file.</summary>
        public void Export(PDFExport export, string fileName)
        {
            using (Stream stream = File.Create(fileName))
            {
                export.Write(lines, stream);
            }
        }
    }
}
