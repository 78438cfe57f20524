/*
 * Reads each measurement and property interface of a connected TestSensor and compares the results
 * with the simulated values. It then checks that the same interface objects, fetched before
 * Disconnect, throw NotConnectedException afterwards.
 */
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon.Interfaces;
using Brimeto.Ssi.DriverCommon.Interfaces.SensorProperties;
using Brimeto.Ssi.Interfaces.SensorProperties;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class ReadingTests
    {
        [Fact]
        public void ReadingsAndPropertiesHaveTheSimulatedValues()
        {
            using (var sensor = TestSensor.Connected())
            {
                // Temperature and pressure are checked against ranges rather than exact values,
                // with upper bounds just below 21 and 1050.
                Assert.InRange(sensor.GetInterface<SsiTemperatureBase>().GetTemperature(), 19.0, 20.999999);
                Assert.InRange(sensor.GetInterface<SsiPressureBase>().GetPressure(), 950.0, 1049.999999);
                var ppm = sensor.GetInterface<SsiPpmCorrectionParameterBase>();
                // The PPM correction values are compared exactly, without tolerance.
                Assert.Equal(80.123, ppm.CarrierWaveLength);
                Assert.Equal(270.1, ppm.RefractiveIndex);

                var properties = sensor.GetInterface<SsiSensorPropertiesBase>();
                // Each property is looked up by its type argument, and its Value is compared as a
                // string.
                Assert.Equal("001", properties.GetProperty<SensorModelProperty>().Value);
                Assert.Equal("0815", properties.GetProperty<SensorSerialNumberProperty>().Value);
                Assert.Equal("4711", properties.GetProperty<SensorFirmwareProperty>().Value);
                Assert.Equal("Mock", properties.GetProperty<SensorNameProperty>().Value);
            }
        }

        [Fact]
        public void ReadingsFailOnADisconnectedSensor()
        {
            using (var sensor = TestSensor.Connected())
            {
                var temperature = sensor.GetInterface<SsiTemperatureBase>();
                var pressure = sensor.GetInterface<SsiPressureBase>();
                var ppm = sensor.GetInterface<SsiPpmCorrectionParameterBase>();
                var properties = sensor.GetInterface<SsiSensorPropertiesBase>();
                // The interface references are kept across Disconnect, so the calls below test
                // that the held references fail, not that the lookup fails.
                sensor.Disconnect();

                Assert.Throws<NotConnectedException>(() => temperature.GetTemperature());
                Assert.Throws<NotConnectedException>(() => pressure.GetPressure());
                // Property getters are wrapped in lambdas so that Assert.Throws catches the
                // exception the getter itself raises.
                Assert.Throws<NotConnectedException>(() => ppm.CarrierWaveLength);
                Assert.Throws<NotConnectedException>(() => ppm.RefractiveIndex);
                Assert.Throws<NotConnectedException>(() => properties.GetProperty<SensorNameProperty>());
            }
        }
    }
}
