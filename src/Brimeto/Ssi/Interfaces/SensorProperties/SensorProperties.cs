namespace Brimeto.Ssi.Interfaces.SensorProperties
{
    /// <summary>
    /// A property of the sensor.
    /// </summary>
    public interface ISensorProperty
    {
        string Value { get; }
    }

    /// <summary>
    /// The model of the sensor.
    /// </summary>
    public class SensorModelProperty : ISensorProperty
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// The serial number of the sensor.
    /// </summary>
    public class SensorSerialNumberProperty : ISensorProperty
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// The firmware version of the sensor.
    /// </summary>
    public class SensorFirmwareProperty : ISensorProperty
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// The name of the sensor.
    /// </summary>
    public class SensorNameProperty : ISensorProperty
    {
        public string Value { get; set; }
    }
}
