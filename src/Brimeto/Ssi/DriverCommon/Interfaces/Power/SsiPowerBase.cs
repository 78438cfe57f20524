using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Power
{
    /// <summary>
    /// Base class of the feature that tells where the sensor draws its power from.
    /// </summary>
    public abstract class SsiPowerBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.Power; } }

        /// <summary>
        /// Raised when the current power source changes.
        /// </summary>
        public event EventHandler<PowerSourceEventArgs> CurrentPowerSourceChanged;

        /// <summary>
        /// The power source the sensor draws from now.
        /// </summary>
        public IPowerSource CurrentPowerSource { get; protected set; }

        /// <summary>
        /// Returns the power sources of the given type.
        /// </summary>
        public abstract IEnumerable<TPowerSource> GetPowerSources<TPowerSource>() where TPowerSource : IPowerSource;

        /// <summary>
        /// Raises <see cref="CurrentPowerSourceChanged" />.
        /// </summary>
        protected void OnCurrentPowerSourceChanged(object sender, PowerSourceEventArgs e)
        {
            var handler = CurrentPowerSourceChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }

    /// <summary>
    /// Event args of a power source.
    /// </summary>
    public class PowerSourceEventArgs : EventArgs
    {
        public PowerSourceEventArgs(IPowerSource powerSource)
        {
            PowerSource = powerSource;
        }

        public IPowerSource PowerSource { get; private set; }
    }

    /// <summary>
    /// A battery: its level in percent, whether it charges, and its state.
    /// </summary>
    public class BatteryPowerSource : IPowerSource
    {
        /// <summary>
        /// The state given to the constructor.
        /// </summary>
        private readonly BatteryState m_state;

        public BatteryPowerSource(string name, int level, BatteryChargingState chargingState, BatteryState state)
        {
            Name = name;
            Level = level;
            ChargingState = chargingState;
            m_state = state;
        }

        public string Name { get; private set; }

        public int Level { get; set; }

        public BatteryChargingState ChargingState { get; set; }

        public BatteryState State
        {
            get
            {
                return GetStateInternal();
            }
        }

        /// <summary>
        /// Returns the state of the battery; the state given to the constructor unless overridden.
        /// </summary>
        protected virtual BatteryState GetStateInternal()
        {
            return m_state;
        }
    }

    /// <summary>
    /// A battery inside the sensor.
    /// </summary>
    public class InternalBattery : BatteryPowerSource, IInternalBattery
    {
        public InternalBattery(string name, int level, BatteryChargingState chargingState, BatteryState state)
            : base(name, level, chargingState, state)
        {
        }
    }

    /// <summary>
    /// A power supply outside the sensor.
    /// </summary>
    public class ExternalPower : IExternalPower
    {
        public ExternalPower(string name, ExternalPowerState state)
        {
            Name = name;
            State = state;
        }

        public string Name { get; private set; }

        public ExternalPowerState State { get; private set; }
    }
}
