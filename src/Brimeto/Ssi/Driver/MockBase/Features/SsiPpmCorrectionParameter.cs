/*
 * Serves fixed PPM correction values for a mock sensor. Both property getters first call
 * ThrowSensorErrors(true) on the sensor given to the constructor, so an exception from that call
 * replaces the constant.
 */
using Brimeto.Ssi.DriverCommon.Interfaces;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
    public class SsiPpmCorrectionParameter : SsiPpmCorrectionParameterBase
    {
        #region attributes

        private MockSensorBase _sensor;

        #endregion

        #region constructors

        public SsiPpmCorrectionParameter(MockSensorBase sensor)
        {
            _sensor = sensor;
        }

        #endregion

        #region properties

        public override double CarrierWaveLength
        {
            get
            {
                _sensor.ThrowSensorErrors(true);
                // The value is a constant and is the same on every read.
                return 80.123;
            }
        }

        public override double RefractiveIndex
        {
            get
            {
                _sensor.ThrowSensorErrors(true);
                return 270.1;
            }
        }

        #endregion
    }
}
