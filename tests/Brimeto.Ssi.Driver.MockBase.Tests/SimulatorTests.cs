/*
 * Tests TestSimulator on its own, without a sensor. The vertical angle must decide the face.
 * WaitOnNoLongerBusy must block until another thread clears IsBusy. Dispose must stop the
 * instrument timer and return promptly when called a second time.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class SimulatorTests
    {
        [Fact]
        public void TheVerticalAngleDecidesTheFace()
        {
            using (var simulator = new TestSimulator())
            {
                // A vertical angle of π/2 counts as face 1, and 3π/2 does not.
                simulator.SetAngles(0.0, Math.PI / 2);
                Assert.True(simulator.IsInstrumentOnFace1());
                simulator.SetAngles(0.0, 3 * Math.PI / 2);
                Assert.False(simulator.IsInstrumentOnFace1());
            }
        }

        [Fact]
        public void WaitOnNoLongerBusyReturnsWhenBusyIsCleared()
        {
            using (var simulator = new TestSimulator())
            {
                simulator.IsBusy = true;
                var release = new Thread(() =>
                {
                    Thread.Sleep(300);
                    simulator.IsBusy = false;
                });
                release.Start();
                var watch = Stopwatch.StartNew();

                simulator.WaitOnNoLongerBusy();

                // The bound is 250 ms rather than 300 ms, which leaves margin for sleep and timer
                // resolution while still proving that the wait blocked.
                Assert.True(watch.ElapsedMilliseconds >= 250);
                release.Join();
            }
        }

        [Fact]
        public void DisposeStopsTheTimer()
        {
            var simulator = new TestSimulator();
            var ticks = 0;
            simulator.InstrumentTimerTicks += (sender, e) => Interlocked.Increment(ref ticks);
            simulator.SetInstrumentTimer(10);
            MockSimulatorBase.WaitTimeOut(600);
            Assert.True(ticks > 0);

            simulator.Dispose();
            // The count is taken right after Dispose, and it must not change over the next 100 ms.
            var ticksOnDispose = ticks;
            MockSimulatorBase.WaitTimeOut(100);

            Assert.Equal(ticksOnDispose, ticks);
            // The second Dispose runs on another thread and must finish within 2 s, so a repeated
            // dispose that blocks fails the test.
            Assert.True(Task.Run(simulator.Dispose).Wait(2000));
        }
    }
}
