/*
 * A simulated sensor is assembled from a driver, a simulator and nine feature objects, and a
 * console program drives it from start to end. Main parses two optional angles, connects over the
 * synchronous mock connection and fetches each feature by its base type. It prints the properties
 * and readings, turns the servo to the angles and reads the result back from the simulator. It
 * then enables the tilt compensator, runs a horizontal joystick turn, lists the power sources and
 * disconnects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Driver.MockBase;
using Brimeto.Ssi.Driver.MockBase.Features;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces;
using Brimeto.Ssi.DriverCommon.Interfaces.Joystick;
using Brimeto.Ssi.DriverCommon.Interfaces.Power;
using Brimeto.Ssi.DriverCommon.Interfaces.SensorProperties;
using Brimeto.Ssi.DriverCommon.Interfaces.Servo;
using Brimeto.Ssi.DriverCommon.Interfaces.Tilt;
using Brimeto.Ssi.Interfaces.Joystick;
using Brimeto.Ssi.Interfaces.Power;
using Brimeto.Ssi.Interfaces.SensorProperties;
using Brimeto.Ssi.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.Tilt;

namespace MockSensorExample
{
    /// <summary>
    /// The simulated instrument.
    /// </summary>
    public class ExampleSimulator : MockSimulatorBase
    {
    }

    /// <summary>
    /// The driver; the library reads no licence, so none is made here.
    /// </summary>
    public class ExampleDriver : MockDriverBase
    {
        public ExampleDriver()
            : base(null)
        {
        }
    }

    /// <summary>
    /// The sensor, with all nine features of the mock driver base.
    /// </summary>
    public class ExampleSensor : MockSensorBase
    {
        public ExampleSensor()
            : base(new ExampleDriver(), new ExampleSimulator())
        {
        }

        protected override IEnumerable<ISsiInterface> CreateInterfaces()
        {
            // One feature object for each InterfaceType value, each built with this sensor.
            return new ISsiInterface[]
            {
                new SsiServo(this), new SsiJoystick(this), new SsiTilt(this), new SsiTiltCompensator(this),
                new SsiPower(this), new SsiTemperature(this), new SsiPressure(this),
                new SsiPpmCorrectionParameter(this), new SsiSensorProperties(this)
            };
        }
    }

    public static class Program
    {
        /// <summary>
        /// Connects the sensor, uses each feature, and turns the servo to the horizontal and
        /// vertical angles (radians) given as the two arguments.
        /// </summary>
        public static void Main(string[] args)
        {
            // Parsing with the invariant culture reads "1.5" the same in every locale; text that
            // is not a number throws FormatException. With no arguments, the angles default to 1.0
            // and 1.2 radians.
            var horizontal = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 1.0;
            var vertical = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 1.2;
            // The using block disposes the sensor even when a step throws, so Disconnect below is
            // reached only when every step succeeds.
            using (var sensor = new ExampleSensor())
            {
                // SyncMock is the only ConnectionType value.
                sensor.Connect(new ConnectionSettings(ConnectionType.SyncMock));
                Console.WriteLine("Interfaces: {0}", string.Join(", ", sensor.ListSupportedInterfaceTypes()));

                // GetProperty returns null for a property the sensor lacks, so each of the four
                // reads below relies on that property being present.
                var properties = sensor.GetInterface<SsiSensorPropertiesBase>();
                Console.WriteLine("Model {0}, serial number {1}, firmware {2}, name {3}",
                    properties.GetProperty<SensorModelProperty>().Value,
                    properties.GetProperty<SensorSerialNumberProperty>().Value,
                    properties.GetProperty<SensorFirmwareProperty>().Value,
                    properties.GetProperty<SensorNameProperty>().Value);
                Console.WriteLine("Temperature {0:F2}, pressure {1:F1}",
                    sensor.GetInterface<SsiTemperatureBase>().GetTemperature(),
                    sensor.GetInterface<SsiPressureBase>().GetPressure());
                var ppm = sensor.GetInterface<SsiPpmCorrectionParameterBase>();
                Console.WriteLine("PPM correction: carrier wave length {0}, refractive index {1}",
                    ppm.CarrierWaveLength, ppm.RefractiveIndex);
                var tilt = sensor.GetInterface<SsiTiltBase>().GetTilt();
                // E2 prints in exponent form with two decimals, so 0.000123 shows as 1.23E-004.
                Console.WriteLine("Tilt {0:E2}, {1:E2}: {2}", tilt.SinComponent, tilt.CosComponent, tilt.State);

                var servo = sensor.GetInterface<SsiServoBase>();
                // The cast throws InvalidCastException if the created parameter does not implement
                // ITurnToParameterAngle.
                var target = (ITurnToParameterAngle)servo.CreateTurnToParameter(TurnToParameterType.TurnToAngleParameter);
                // SphericalAngles has private setters, so the target takes a whole new value.
                target.Angles = new SphericalAngles(horizontal, vertical);
                servo.TurnTo(target);
                // The reached angles come from the simulator, not from the servo.
                var angles = sensor.Simulator.IdleAngles;
                Console.WriteLine("Turned to {0:F4}, {1:F4}, face {2}", angles.HorizontalAngle, angles.VerticalAngle,
                    sensor.Simulator.IsInstrumentOnFace1() ? 1 : 2);

                var compensator = sensor.GetInterface<SsiTiltCompensatorBase>();
                compensator.EnableCompensator();
                Console.WriteLine("Tilt compensator enabled: {0}", compensator.IsCompensatorEnabled);

                var joystick = sensor.GetInterface<SsiJoystickBase>();
                // Asking for the Variable type is what allows the cast to the interface that has
                // one speed per axis.
                var turn = (IJoystickTurnVariableDirection)joystick.CreateTurn(JoystickTurnType.Variable);
                turn.HorizontalSpeed = 0.01;
                // With zero vertical speed, only the horizontal angle changes during the turn.
                turn.VerticalSpeed = 0.0;
                joystick.StartJoystick(turn);
                // The joystick turn runs during this wait, before it is stopped.
                MockSimulatorBase.WaitTimeOut(1500);
                joystick.StopJoystick();
                angles = sensor.Simulator.IdleAngles;
                Console.WriteLine("Joystick stopped at {0:F4}, {1:F4}", angles.HorizontalAngle, angles.VerticalAngle);

                var power = sensor.GetInterface<SsiPowerBase>();
                // GetPowerSources filters by the type argument, so batteries and external supplies
                // are listed in separate loops.
                foreach (var battery in power.GetPowerSources<IInternalBattery>())
                {
                    Console.WriteLine("{0}: {1} %, {2}, {3}", battery.Name, battery.Level, battery.State, battery.ChargingState);
                }
                foreach (var external in power.GetPowerSources<IExternalPower>())
                {
                    Console.WriteLine("{0}: {1}", external.Name, external.State);
                }
                Console.WriteLine("Current power source: {0}", power.CurrentPowerSource.Name);

                sensor.Disconnect();
            }
        }
    }
}
