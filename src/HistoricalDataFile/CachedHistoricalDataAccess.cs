/*
 * Keeps one HistoricalData result and its requested date range in static fields shared by all
 * callers. When a new range covers the cached one, the cached object is refreshed by reference;
 * otherwise the data is fetched again in full.
 */
using System;

namespace HistoricalDataFile
{
    public class CachedHistoricalDataAccess
    {
        private static HistoricalData _historicalData = null;
        private static DateTime? _startDate = null;
        private static DateTime? _endDate = null;
        
        public static HistoricalData GetHistoricalData(DateTime? startDate, DateTime? endDate)
        {
            if (_historicalData != null)
            {
                // Lifted nullable comparisons are false when any date is null, so a null bound on
                // either side always takes the full fetch path.
                if (startDate <= _startDate && endDate >= _endDate)
                    HistoricalDataAccess.Instance.RefreshHistoricalData(ref _historicalData, startDate, endDate);
                else
                    _historicalData = HistoricalDataAccess.Instance.GetHistoricalData(startDate, endDate);
            }
            else
                _historicalData = HistoricalDataAccess.Instance.GetHistoricalData(startDate, endDate);

            _startDate = startDate;
            _endDate = endDate;

            return _historicalData;
        }
    }
}
