/*
 * Runs the simulated power supply off a 1 ms instrument timer and records each change of current
 * power source from CurrentPowerSourceChanged. The expected sequence is Internal A, Internal B,
 * Charger and then Internal A again. Battery A must be at level 0 on the first switch, and no
 * external power source may be listed while the charger is current. A ManualResetEvent wakes the
 * test thread once four sources have been recorded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.DriverCommon.Interfaces.Power;
using Brimeto.Ssi.Interfaces.Power;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class PowerTests
    {
        [Fact]
        public void SupplyMovesFromBatteryAToBatteryBToTheChargerAndBack()
        {
            using (var sensor = TestSensor.Connected())
            {
                var power = sensor.GetInterface<SsiPowerBase>();
                var batteryA = power.GetPowerSources<IInternalBattery>().First();
                var sources = new List<string> { power.CurrentPowerSource.Name };
                var levelOfAOnSwitch = -1;
                var chargerListedWhileCharging = false;
                var backOnA = new ManualResetEvent(false);
                power.CurrentPowerSourceChanged += (sender, e) =>
                {
                    var name = e.PowerSource.Name;
                    if (name == "Charger")
                    {
                        // The |= keeps the flag true once any charger event has seen an external
                        // source listed.
                        chargerListedWhileCharging |= power.GetPowerSources<IExternalPower>().Any();
                    }
                    // Repeated events for the current source are ignored and only a change of name
                    // is appended, so the list holds each switch once.
                    if (name != sources.Last())
                    {
                        if (sources.Count == 1)
                        {
                            // Battery A's level is read only at the first switch away from the
                            // starting source.
                            levelOfAOnSwitch = batteryA.Level;
                        }
                        sources.Add(name);
                        if (sources.Count == 4)
                        {
                            backOnA.Set();
                        }
                    }
                };

                // The timer starts the simulation ticking, and the whole cycle must then finish
                // within the 20 s wait below.
                sensor.Simulator.SetInstrumentTimer(1);

                Assert.True(backOnA.WaitOne(20000));
                Assert.Equal(new[] { "Internal A", "Internal B", "Charger", "Internal A" }, sources.Take(4));
                Assert.Equal(0, levelOfAOnSwitch);
                Assert.False(chargerListedWhileCharging);
            }
        }
    }
}
