using System;
using System.IO;
using System.Text;

namespace HistoricalDataFile
{
    /// <summary>
    /// Base of every historical data table file. A file starts with its signature as the header,
    /// followed by fixed-size records, so a trailing partial record can always be found and cut.
    /// </summary>
    abstract class HDFileManager
    {
        #region Fields
        /// <summary>
        /// The folder of the file, ending in a separator.
        /// </summary>
        protected string folder;

        private BinaryWriter _appendBW;
        #endregion
        #region Constructors
        protected HDFileManager()
        {
            folder = SyreZa.Utils.DefaultHistoricalDataDir;
        }
        #endregion
        #region Properties
        protected abstract string FileName { get; }

        protected abstract string Signature { get; }

        protected abstract UInt64 RecordSize { get; }

        protected UInt64 HeaderSize
        {
            get { return (UInt64)Encoding.ASCII.GetByteCount(Signature); }
        }

        protected string FilePath
        {
            get { return folder + FileName; }
        }

        /// <summary>
        /// The writer of the stream opened by OpenForAppend; null while the file is closed.
        /// </summary>
        protected BinaryWriter AppendBW
        {
            get { return _appendBW; }
        }

        /// <summary>
        /// The number of whole records after the header.
        /// </summary>
        public UInt64 RecordCount
        {
            get { return ((UInt64)new FileInfo(FilePath).Length - HeaderSize) / RecordSize; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Creates the folder and a file holding only the header, unless the file exists.
        /// </summary>
        public void EnsureFileExists()
        {
            if (!File.Exists(FilePath))
            {
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(FilePath, Encoding.ASCII.GetBytes(Signature));
            }
        }

        /// <summary>
        /// Creates a missing file, and recreates one that doesn't start with this table's signature.
        /// </summary>
        public void CheckForFile()
        {
            EnsureFileExists();

            // A file shorter than the header leaves zeros in the buffer, so it never matches.
            byte[] header = new byte[HeaderSize];
            using (FileStream fileStream = OpenForRead())
            {
                fileStream.Read(header, 0, header.Length);
            }

            if (Encoding.ASCII.GetString(header) != Signature)
            {
                RecreateFile();
            }
        }

        /// <summary>
        /// Cuts a trailing partial record, as left by a stop in the middle of a write.
        /// </summary>
        public void DeleteIncompleteRecord()
        {
            using (FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                UInt64 length = (UInt64)fileStream.Length;
                if (length > HeaderSize && (length - HeaderSize) % RecordSize != 0)
                {
                    fileStream.SetLength((long)(HeaderSize + RecordCount * RecordSize));
                }
            }
        }

        /// <summary>
        /// Opens the append stream. Readers, and the repair of a later OpenForAppend, may open the
        /// file while it stays open.
        /// </summary>
        public void OpenForAppend()
        {
            CloseForAppend();
            _appendBW = new BinaryWriter(new FileStream(FilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
        }

        public void CloseForAppend()
        {
            if (_appendBW != null)
            {
                _appendBW.Close();
                _appendBW = null;
            }
        }

        /// <summary>
        /// Replaces the file with one holding only the header. An open append stream is reopened
        /// on the new file.
        /// </summary>
        public void RecreateFile()
        {
            bool wasOpen = _appendBW != null;
            DeleteFile();
            EnsureFileExists();
            if (wasOpen)
            {
                OpenForAppend();
            }
        }

        public void DeleteFile()
        {
            CloseForAppend();
            File.Delete(FilePath);
        }
        #endregion
        #region Protected Methods
        protected FileStream OpenForRead()
        {
            return new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        /// <summary>
        /// A reader placed at the given record.
        /// </summary>
        protected BinaryReader OpenReaderAt(UInt64 record)
        {
            FileStream fileStream = OpenForRead();
            fileStream.Seek((long)(HeaderSize + record * RecordSize), SeekOrigin.Begin);
            return new BinaryReader(fileStream);
        }
        #endregion
    }
}
