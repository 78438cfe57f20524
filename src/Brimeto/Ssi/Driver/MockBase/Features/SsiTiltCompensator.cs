/*
 * Simulates the tilt compensator switch for a mock sensor with a single boolean. Every read of the
 * state and every change first calls the sensor's ThrowSensorErrors. Any error the mock sensor
 * raises therefore surfaces before the state is read or changed.
 */
using Brimeto.Ssi.DriverCommon.Interfaces.Tilt;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
    /// <summary>
    /// Contains a simulator implementation of the SsiTiltCompensator Feature
    /// </summary>
    public class SsiTiltCompensator : SsiTiltCompensatorBase
    {
        private readonly MockSensorBase m_sensor;
        bool m_tiltCompensatorState;

        public SsiTiltCompensator(MockSensorBase sensor)
        {
            m_sensor = sensor;
            // The compensator starts disabled until EnableCompensator is called.
            m_tiltCompensatorState = false;
        }

        public override bool IsCompensatorEnabled
        {
            get
            {
                m_sensor.ThrowSensorErrors();

                return m_tiltCompensatorState;
            }
        }

        public override void EnableCompensator()
        {
            // If this throws, the state stays as it was.
            m_sensor.ThrowSensorErrors();

            m_tiltCompensatorState = true;
        }

        public override void DisableCompensator()
        {
            m_sensor.ThrowSensorErrors();

            m_tiltCompensatorState = false;
        }
    }
}
