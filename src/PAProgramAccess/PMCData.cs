/*
 * Captures one power reading: an accumulated raw total, its sample count and rate, and three
 * status flags, all read-only after construction. GetMilliWatts turns the total into a per-sample
 * average and optionally corrects it with a PMCCalibrationData.
 */
using System;

namespace PAProgramAccess
{
    [Serializable]
    public class PMCData
    {
        private int _powerData;
        private int _sampleCount;
        private int _sampleRate;
        private bool _calibrated;
        private bool _F10Disabled;
        private bool _travelAdapterPlugged;

        public PMCData(int powerData, int sampleCount, int sampleRate, bool calibrated, bool F10Disabled, bool travelAdapterPlugged)
        {
            this._powerData = powerData;
            this._sampleCount = sampleCount;
            this._sampleRate = sampleRate;
            this._calibrated = calibrated;
            this._F10Disabled = F10Disabled;
            this._travelAdapterPlugged = travelAdapterPlugged;
        }

        public int RawData
        {
            get
            {
                return this._powerData;
            }
        }

        public double GetMilliWatts(PMCCalibrationData calibration)
        {
            // The double cast makes a zero sample count give NaN or infinity instead of throwing,
            // and the check below maps both to 0.
            double mW = (double)this._powerData / this.SampleCount;

            if (Double.IsNaN(mW) || Double.IsInfinity(mW))
            {
                mW = 0;
            }

            // Without calibration the raw average is returned; the Calibrated flag is not
            // consulted either way.
            if (calibration == null)
            {
                return mW;
            }

            // Example: a total of 1200 over 4 samples averages 300; with gain 1.5 and offset 10
            // the result is 300 / 1.5 - 10 = 190.
            return (mW / calibration.Gain) - calibration.Offset;
        }
        
        public int SampleCount
        {
            get
            {
                return this._sampleCount;
            }
        }

        public int SampleRate
        {
            get
            {
                return this._sampleRate;
            }
        }

        public bool Calibrated
        {
            get
            {
                return this._calibrated;
            }
        }

        public bool F10Disabled
        {
            get
            {
                return this._F10Disabled;
            }
        }

        public bool TravelAdapterPlugged
        {
            get
            {
                return this._travelAdapterPlugged;
            }
        }        
    }
}
