/*
 * Stores the gain and offset history in a binary file of fixed 24-byte records that follow the
 * header handled by HDFileManager. GetCalibrationTableFromFile opens its own read stream and
 * rebuilds every whole record in file order. UpdateCalibrationTable first reads that table and
 * compares the new pair with its last entry, then appends through the base class's append writer,
 * which must already be open. HistoricalDataAccess creates this manager, opens it for append and
 * adds it to its list only on first calibration use.
 */
using System;
using System.IO;
using System.Linq;

namespace HistoricalDataFile
{
    class CalibrationTableFileManager : HDFileManager
    {
        #region Constructors
        public CalibrationTableFileManager()
            : base()
        {
        }

        /// <summary>
        /// Points the manager at the given folder; HistoricalDataAccess passes a path that already
        /// ends in a backslash.
        /// </summary>
        public CalibrationTableFileManager(string path)
        {
            folder = path;
        }
        #endregion
        #region Overrides
        protected override string FileName
        {
            get { return "CalibrationDataTable.his"; }
        }

        protected override string Signature
        {
            get { return "HPHDCALI"; }
        }

        protected override UInt64 RecordSize
        {
            // Each record is gain, offset and a file-time tick count, 8 bytes each, so 24 bytes in
            // all.
            get { return sizeof(double) + sizeof(double) + sizeof(long); }
        }
        #endregion
        #region Public Methods
        public CalibrationDataTable GetCalibrationTableFromFile()
        {
            CalibrationDataTable calibrationTable = new CalibrationDataTable();

            // FileShare.ReadWrite lets this read go ahead while the append writer holds the same
            // file open.
            using (FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (BinaryReader caldataReader = new BinaryReader(fileStream))
            {
                // Integer division drops a trailing partial record; e.g. 60 bytes after the header
                // give 2 records, and the last 12 bytes are skipped.
                UInt64 recordCount = ((UInt64)fileStream.Length - HeaderSize) / RecordSize;

                fileStream.Seek((long)HeaderSize, SeekOrigin.Begin);

                for (UInt64 record = 0; record < recordCount; ++record)
                {
                    double gain = caldataReader.ReadDouble();
                    double offset = caldataReader.ReadDouble();
                    // The time is stored as a Windows file time and converted to local time on
                    // read, matching the DateTime.Now.ToFileTime value that UpdateCalibrationTable
                    // writes.
                    DateTime time = DateTime.FromFileTime(caldataReader.ReadInt64());

                    calibrationTable.Entries.Add(new CalibrationDataTable.Entry(gain, offset, time));
                }
            }

            return calibrationTable;
        }

        public void UpdateCalibrationTable(double gain, double offset)
        {
            CalibrationDataTable calData = GetCalibrationTableFromFile();
            // LastOrDefault gives null for a file with no records, so the first pair is always
            // written.
            CalibrationDataTable.Entry lastEntry = calData.Entries.LastOrDefault();

            // Dont update when the values are the same
            if (lastEntry != null && lastEntry.Gain == gain && lastEntry.Offset == offset)
            {
                return;
            }
            
            // The three writes must keep the read order of gain, offset, time, or every later
            // record is misread.
            AppendBW.Write(gain);
            AppendBW.Write(offset);
            AppendBW.Write(DateTime.Now.ToFileTime());
            // Flushing puts the new record into the file, where GetCalibrationTableFromFile will
            // find it through its own stream.
            AppendBW.Flush();
        }
        #endregion
    }
}
