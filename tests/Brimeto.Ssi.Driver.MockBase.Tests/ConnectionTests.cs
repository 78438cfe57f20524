/*
 * Exercises the connection life cycle of a TestSensor built on the mock bases. Connecting exposes
 * the interfaces and disconnecting withdraws them. Calls the current state does not allow throw. A
 * connect canceled from another thread throws OperationCanceledException and leaves the sensor
 * disconnected. Each test wraps the sensor in using, so it is disposed even when an assertion
 * fails.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Servo;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectHandsOutFeaturesAndDisconnectTakesThemBack()
        {
            using (var sensor = TestSensor.Connected())
            {
                Assert.Equal(ConnectionState.Connected, sensor.ConnectionState);
                Assert.NotNull(sensor.GetInterface<SsiServoBase>());
                Assert.Contains(InterfaceType.Servo, sensor.ListSupportedInterfaceTypes());
                // Nine is the number of interfaces TestSensor.CreateInterfaces yields, so adding
                // or removing one there changes this count.
                Assert.Equal(9, sensor.ListSupportedInterfaceTypes().Count());

                sensor.Disconnect();

                Assert.Equal(ConnectionState.Disconnected, sensor.ConnectionState);
                // The same lookup that returned a servo while connected now throws rather than
                // returning null.
                Assert.Throws<NotConnectedException>(() => sensor.GetInterface<SsiServoBase>());
            }
        }

        [Fact]
        public void ConnectAndDisconnectRefuseWhatTheStateDoesNotAllow()
        {
            using (var sensor = TestSensor.Connected())
            {
                var settings = new ConnectionSettings(ConnectionType.SyncMock);
                Assert.Throws<ArgumentNullException>(() => sensor.Connect(null));
                Assert.Throws<AlreadyConnectedException>(() => sensor.Connect(settings));
                Assert.Throws<ArgumentException>(() => sensor.CreateConnectionParameter(default(ConnectionParameterType)));

                // A busy simulator makes ThrowSensorErrors raise SensorBusyException. Clearing the
                // flag again must leave the connection as it was, which the next assert checks.
                sensor.Simulator.IsBusy = true;
                Assert.Throws<SensorBusyException>(() => sensor.ThrowSensorErrors());
                sensor.Simulator.IsBusy = false;
                Assert.Equal(ConnectionState.Connected, sensor.ConnectionState);

                sensor.Disconnect();
                Assert.Throws<NotConnectedException>(() => sensor.Disconnect());
            }
        }

        [Fact]
        public void CancelConnectFromAnotherThreadFailsTheConnect()
        {
            using (var sensor = new TestSensor())
            {
                var cancel = new Thread(() =>
                {
                    // The 200 ms delay lets Connect start before the cancel arrives. The 900 ms
                    // bound below shows that the cancel cut the connect short.
                    Thread.Sleep(200);
                    sensor.CancelConnect();
                });
                cancel.Start();
                var watch = Stopwatch.StartNew();

                Assert.Throws<OperationCanceledException>(
                    () => sensor.Connect(new ConnectionSettings(ConnectionType.SyncMock)));
                Assert.True(watch.ElapsedMilliseconds < 900);
                Assert.Equal(ConnectionState.Disconnected, sensor.ConnectionState);
                // Join keeps the cancel thread from outliving the sensor's disposal.
                cancel.Join();
            }
        }
    }
}
