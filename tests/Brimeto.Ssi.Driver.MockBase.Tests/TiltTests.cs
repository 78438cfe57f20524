/*
 * Checks the tilt interfaces of a connected TestSensor. The state from GetTilt must agree with its
 * sin and cos components against a fixed threshold. TiltChanged must fire only between
 * StartStreamingTiltValues and StopStreamingTiltValues while the instrument timer runs. The
 * compensator can be switched on and off, and after Disconnect it refuses to be enabled.
 */
using System;
using System.Threading;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon.Interfaces.Tilt;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Tilt;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class TiltTests
    {
        [Fact]
        public void GetTiltStateAgreesWithItsComponents()
        {
            using (var sensor = TestSensor.Connected())
            {
                var tilt = sensor.GetInterface<SsiTiltBase>();
                // The horizontal angle steps by 0.1 over a full turn, about 63 positions, with the
                // vertical angle held at π/2.
                for (var horizontalAngle = 0.0; horizontalAngle < 2 * Math.PI; horizontalAngle += 0.1)
                {
                    ((TestSimulator)sensor.Simulator).SetAngles(horizontalAngle, Math.PI / 2);
                    var value = tilt.GetTilt();
                    // A reading is Level only when both components lie within the same threshold,
                    // and Tilted when either one exceeds it.
                    var level = Math.Abs(value.SinComponent) <= 0.002617993877991494
                        && Math.Abs(value.CosComponent) <= 0.002617993877991494;
                    Assert.Equal(level ? TiltState.Level : TiltState.Tilted, value.State);
                }
            }
        }

        [Fact]
        public void TiltChangedIsRaisedOnlyWhileStreaming()
        {
            using (var sensor = TestSensor.Connected())
            {
                var tilt = sensor.GetInterface<SsiTiltBase>();
                var count = 0;
                tilt.TiltChanged += (sender, e) => Interlocked.Increment(ref count);
                // With a 20 ms timer running but streaming not started, 600 ms must pass without
                // any TiltChanged event.
                sensor.Simulator.SetInstrumentTimer(20);
                MockSimulatorBase.WaitTimeOut(600);
                Assert.Equal(0, count);

                tilt.StartStreamingTiltValues();
                Assert.Equal(StreamingState.Started, tilt.StreamingState);
                MockSimulatorBase.WaitTimeOut(200);
                Assert.True(count > 0);

                tilt.StopStreamingTiltValues();
                Assert.Equal(StreamingState.NotStarted, tilt.StreamingState);
                // The 50 ms pause lets any event already under way finish before the counter is
                // reset, so only events after stopping are counted.
                MockSimulatorBase.WaitTimeOut(50);
                Interlocked.Exchange(ref count, 0);
                MockSimulatorBase.WaitTimeOut(200);
                Assert.Equal(0, count);
            }
        }

        [Fact]
        public void CompensatorIsSwitchedOnAndOffWhileConnected()
        {
            using (var sensor = TestSensor.Connected())
            {
                var compensator = sensor.GetInterface<SsiTiltCompensatorBase>();
                compensator.EnableCompensator();
                Assert.True(compensator.IsCompensatorEnabled);
                compensator.DisableCompensator();
                Assert.False(compensator.IsCompensatorEnabled);

                sensor.Disconnect();
                // The compensator reference obtained before Disconnect must refuse further calls.
                Assert.Throws<NotConnectedException>(() => compensator.EnableCompensator());
            }
        }
    }
}
