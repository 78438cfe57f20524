namespace Brimeto.Ssi.DriverCommon.Interfaces
{
    /// <summary>
    /// Base class of the feature that hands out the constants of the PPM correction.
    /// </summary>
    public abstract class SsiPpmCorrectionParameterBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.PpmCorrectionParameter; } }

        public abstract double CarrierWaveLength { get; }

        public abstract double RefractiveIndex { get; }
    }

    /// <summary>
    /// Base class of the feature that reads the air pressure.
    /// </summary>
    public abstract class SsiPressureBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.Pressure; } }

        public abstract double GetPressure();
    }

    /// <summary>
    /// Base class of the feature that reads the temperature.
    /// </summary>
    public abstract class SsiTemperatureBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.Temperature; } }

        public abstract double GetTemperature();
    }
}
