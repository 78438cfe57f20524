namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// The states a sensor passes through while it connects and disconnects.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting
    }

    /// <summary>
    /// The ways a sensor can be connected.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// A synchronous connection to a simulated sensor.
        /// </summary>
        SyncMock
    }

    /// <summary>
    /// The kinds of parameter a connection type may need.
    /// </summary>
    public enum ConnectionParameterType
    {
    }

    /// <summary>
    /// The modes a sensor can be put into before it is disconnected.
    /// </summary>
    public enum DisconnectMode
    {
        FullPowerDown,
        LowPowerInactive
    }

    /// <summary>
    /// A parameter of a connection, created by the sensor for one <see cref="ConnectionParameterType" />.
    /// </summary>
    public interface IConnectionParameter
    {
    }

    /// <summary>
    /// The settings a sensor is connected with.
    /// </summary>
    public class ConnectionSettings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionType">The way the sensor is connected.</param>
        public ConnectionSettings(ConnectionType connectionType)
        {
            ConnectionType = connectionType;
        }

        /// <summary>
        /// The way the sensor is connected.
        /// </summary>
        public ConnectionType ConnectionType { get; private set; }
    }
}
