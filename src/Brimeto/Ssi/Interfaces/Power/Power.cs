namespace Brimeto.Ssi.Interfaces.Power
{
    /// <summary>
    /// Whether a battery is charging.
    /// </summary>
    public enum BatteryChargingState
    {
        Notcharging,
        Charging
    }

    /// <summary>
    /// How full a battery is.
    /// </summary>
    public enum BatteryState
    {
        Full,
        Low,
        Dead
    }

    /// <summary>
    /// The state of an external power supply.
    /// </summary>
    public enum ExternalPowerState
    {
        Online
    }

    /// <summary>
    /// A source the sensor can draw its power from.
    /// </summary>
    public interface IPowerSource
    {
        string Name { get; }
    }

    /// <summary>
    /// A battery inside the sensor.
    /// </summary>
    public interface IInternalBattery : IPowerSource
    {
        int Level { get; }

        BatteryChargingState ChargingState { get; }

        BatteryState State { get; }
    }

    /// <summary>
    /// A power supply outside the sensor.
    /// </summary>
    public interface IExternalPower : IPowerSource
    {
        ExternalPowerState State { get; }
    }
}
