namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// The features a sensor can hand out, one for each feature base.
    /// </summary>
    public enum InterfaceType
    {
        Servo,
        Joystick,
        Tilt,
        TiltCompensator,
        Power,
        Temperature,
        Pressure,
        PpmCorrectionParameter,
        SensorProperties
    }

    /// <summary>
    /// A feature of a sensor.
    /// </summary>
    public interface ISsiInterface
    {
        /// <summary>
        /// The type of the feature.
        /// </summary>
        InterfaceType InterfaceType { get; }
    }
}
