// Replacement for LumenWorks.Framework.IO.Csv.CsvReader (LumenWorksCsvReader, which no package
// registry serves): the members that the callers use, handing the parsing on to Sylvan.Data.Csv.
using System;
using System.IO;
using Sylvan.Data.Csv;

namespace LumenWorks.Framework.IO.Csv
{
    /// <summary>
    /// Reads comma separated records from a text reader. FieldCount is the number of fields of the
    /// first record and is known before the first ReadNextRecord; with hasHeaders the first record
    /// is the header and is not returned as a record.
    /// </summary>
    public class CsvReader : IDisposable
    {
        private readonly CsvDataReader reader;

        public CsvReader(TextReader reader, bool hasHeaders)
        {
            this.reader = CsvDataReader.Create(reader, new CsvDataReaderOptions { HasHeaders = hasHeaders, Delimiter = ',' });
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public bool ReadNextRecord()
        {
            return reader.Read();
        }

        /// <summary>
        /// The field of the current record; a record with fewer fields than asked for is an error.
        /// </summary>
        public string this[int field]
        {
            get
            {
                if (field < 0 || field >= reader.RowFieldCount)
                    throw new InvalidDataException(string.Format("The CSV record {0} has no field {1}.", reader.RowNumber, field));
                return reader.GetString(field);
            }
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
