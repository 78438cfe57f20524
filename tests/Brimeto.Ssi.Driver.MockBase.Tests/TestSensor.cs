/*
 * Provides the concrete simulator, driver and sensor that the tests build on the mock bases.
 * TestSensor pairs a TestDriver with a new TestSimulator and decides which interfaces a connected
 * sensor offers. Connected creates a sensor and connects it with SyncMock settings.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Driver.MockBase.Features;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    /// <summary>
    /// The caller's part: a simulator, a driver and a sensor derived from the three bases.
    /// </summary>
    public class TestSimulator : MockSimulatorBase
    {
        /// <summary>
        /// Puts the instrument at the given angles.
        /// </summary>
        public void SetAngles(double horizontalAngle, double verticalAngle)
        {
            // IdleAngles is replaced as a whole with a new SphericalAngles value instead of having
            // single components changed.
            IdleAngles = new SphericalAngles(horizontalAngle, verticalAngle);
        }
    }

    public class TestDriver : MockDriverBase
    {
        public TestDriver()
            : base(null)
        {
        }
    }

    public class TestSensor : MockSensorBase
    {
        public TestSensor()
            : base(new TestDriver(), new TestSimulator())
        {
        }

        /// <summary>
        /// Yields nine interfaces, the count ConnectionTests expects, and each one is built with
        /// this sensor. As an iterator, the method creates the interfaces only when the sequence is
        /// enumerated.
        /// </summary>
        protected override IEnumerable<ISsiInterface> CreateInterfaces()
        {
            yield return new SsiServo(this);
            yield return new SsiJoystick(this);
            yield return new SsiTilt(this);
            yield return new SsiTiltCompensator(this);
            yield return new SsiPower(this);
            yield return new SsiTemperature(this);
            yield return new SsiPressure(this);
            yield return new SsiPpmCorrectionParameter(this);
            yield return new SsiSensorProperties(this);
        }

        /// <summary>
        /// Returns a new sensor, connected.
        /// </summary>
        public static TestSensor Connected()
        {
            // The caller owns the returned sensor and must dispose of it, which the tests do with
            // using.
            var sensor = new TestSensor();
            sensor.Connect(new ConnectionSettings(ConnectionType.SyncMock));
            return sensor;
        }
    }
}
