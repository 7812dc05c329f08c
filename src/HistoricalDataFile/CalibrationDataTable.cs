/*
 * Holds calibration history as an ordered list of fixed gain, offset and time entries.
 * CalibrationTableFileManager fills the list in file order, one entry per whole record.
 */
using System;
using System.Collections.Generic;

namespace HistoricalDataFile
{
    public class CalibrationDataTable
    {
        #region Fields
        #endregion
        #region Properties
        /// <summary>
        /// Values are set once in the constructor and can only be read afterwards.
        /// </summary>
        public class Entry
        {
            public Entry(double gain, double offset, DateTime time)
            {
                _gain = gain;
                _offset = offset;
                _time = time;
            }

            private double _gain;

            public double Gain
            {
                get { return _gain; }
            }

            private double _offset;

            public double Offset
            {
                get { return _offset; }
            }

            private DateTime _time;

            public DateTime Time
            {
                get { return _time; }
            }
        }

        private List<Entry> _entries = new List<Entry>();

        /// <summary>
        /// Entries returns the live list, not a copy, so anything added through it changes this
        /// table; the file manager fills the table this way.
        /// </summary>
        public List<Entry> Entries
        {
            get { return _entries; }
        } 
        #endregion
        #region Public Methods
        #endregion
        #region Private Methods
        #endregion
    }
}
