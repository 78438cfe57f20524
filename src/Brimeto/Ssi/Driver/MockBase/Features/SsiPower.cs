/*
 * Simulates a sensor's power supply made of two internal batteries and a charger, driven by the
 * simulator's instrument timer. Each tick drains the current battery by one. When A is empty the
 * source switches to B, and when B is empty it switches to the charger and both batteries are set
 * to charging. On the charger, both levels rise each tick until A reaches 100, and then A becomes
 * current again.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Power;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
  public class SsiPower : SsiPowerBase
  {
    readonly InternalBattery battA;
    readonly InternalBattery battB;
    readonly ExternalPower extPower;
    readonly MockSensorBase sensor;
    /// <summary>
    /// Set while the charger is the current source after both batteries ran out, and cleared when
    /// recharging completes.
    /// </summary>
    bool IsPowerBad;

    public SsiPower(MockSensorBase sensor)
    {
      battA = new SimulatedInternalBattery("Internal A");
      battB = new SimulatedInternalBattery("Internal B");
      extPower = new ExternalPower("Charger", ExternalPowerState.Online);
      this.sensor = sensor;
      this.sensor.Simulator.InstrumentTimerTicks += this.OnInstrumentTimerTicks;
      // Both batteries start at level 100, so the cycle begins by draining A.
      this.CurrentPowerSource = battA;
    }

    public override IEnumerable<TPowerSource> GetPowerSources<TPowerSource>()
    {
      if (typeof(TPowerSource) == typeof(IInternalBattery))
        yield return (TPowerSource)(object)battA;
      if (typeof(TPowerSource) == typeof(IInternalBattery))
        yield return (TPowerSource)(object)battB;
      // Because the flag is set only while the charger is current, the charger is listed only
      // while it is not in use.
      if (typeof(TPowerSource) == typeof(IExternalPower) && !this.IsPowerBad)
        yield return (TPowerSource)(object)extPower;
    }

    void OnInstrumentTimerTicks(object sender, EventArgs e)
    {
      ExternalPower currentPowerSource = this.CurrentPowerSource as ExternalPower;
      if(currentPowerSource != null)
      {
        battA.Level++;
        battB.Level++;
        if (battA.Level == 100)
        {
            battA.ChargingState = BatteryChargingState.Notcharging;
            battB.ChargingState = BatteryChargingState.Notcharging;
            // Both batteries start charging from zero, so they reach 100 on the same tick.
            CurrentPowerSource = battA;
            this.IsPowerBad = false;
        }
        OnCurrentPowerSourceChanged(sensor, new PowerSourceEventArgs(CurrentPowerSource));
        return;
      }
      InternalBattery battery = this.CurrentPowerSource as InternalBattery;
      if(battery == null )
        return;

      // A battery at 0 is not decremented; that tick switches the source instead. For example, A
      // at 1 drops to 0, and the next tick moves to B.
      if (battery.Level != 0)
      {
        battery.Level--;
      }
      else
      {
        if (battery == battA)
        {
          CurrentPowerSource = battB;
          OnCurrentPowerSourceChanged(sensor, new PowerSourceEventArgs(CurrentPowerSource));
          return;
        }
        // Reached only when B is empty, since A's empty case returned above.
        CurrentPowerSource = extPower;
        battA.ChargingState = BatteryChargingState.Charging;
        battB.ChargingState = BatteryChargingState.Charging;
        this.IsPowerBad = true;
      }
      OnCurrentPowerSourceChanged(sensor, new PowerSourceEventArgs(CurrentPowerSource));
    }
    class SimulatedInternalBattery : InternalBattery
    {
      public SimulatedInternalBattery(string name)
        : base(name, 100, BatteryChargingState.Notcharging, BatteryState.Full)
      {
      }

      /// <summary>
      /// Level 4 is Dead, level 19 is Low and level 20 is Full.
      /// </summary>
      protected override BatteryState GetStateInternal()
      {
        if (Level < 5)
          return BatteryState.Dead;
        if (Level < 20)
          return BatteryState.Low;
        return BatteryState.Full;
      }
    }
  }
}
