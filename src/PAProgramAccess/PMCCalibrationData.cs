/*
 * Holds a gain, an offset and a calibrated flag, fixed at construction by private setters;
 * PMCData.GetMilliWatts divides by Gain and then subtracts Offset.
 */
using System;

namespace PAProgramAccess
{
    /// <summary>
    /// The PMC calibration data.
    /// </summary>
    [Serializable]
    public class PMCCalibrationData
    {
        public PMCCalibrationData(double gain, double offset, bool isCalibrated)
        {
            Gain = gain;
            Offset = offset;
            IsCalibrated = isCalibrated;
        }

        public double Gain {get; private set;}
        public double Offset {get; private set;}
        public bool IsCalibrated { get; private set; }
    }
}
