/*
 * Carries one maximum AC value, set in the constructor and exposed read-only, so an instance never
 * changes after it is built.
 */
using System;

namespace PAProgramAccess
{
    [Serializable]
    public class PMCCapabilities
    {
        private int _maximumACValue;

        public PMCCapabilities(int maximumACValue)
        {
            this._maximumACValue = maximumACValue;
        }

        public int MaximumACValue
        {
            get
            {
                return this._maximumACValue;
            }
        }
    }
}
