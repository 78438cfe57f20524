using System;
using System.Collections.Generic;
using Brimeto.Ssi.Connection;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// Base class for all sensors: connection handling and the features of a connected sensor.
    /// </summary>
    public abstract class SensorBase : IDisposable
    {
        /// <summary>
        /// The connection state of the sensor.
        /// </summary>
        private ConnectionState m_connectionState;

        /// <summary>
        /// Method that is called to retrieve a sensor interface.
        /// </summary>
        /// <typeparam name="T">Type derived from ISsiInterface</typeparam>
        /// <returns>Interface class or null if interface is not supported</returns>
        public abstract T GetInterface<T>() where T : ISsiInterface;

        /// <summary>
        /// Method that returns the interface types supported by the sensor.
        /// </summary>
        public abstract IEnumerable<InterfaceType> ListSupportedInterfaceTypes();

        /// <summary>
        /// Method that returns the interface types licensed for the sensor.
        /// </summary>
        public abstract IEnumerable<InterfaceType> ListLicensedInterfaceTypes();

        /// <summary>
        /// Method used to create a connection parameter of the given type.
        /// </summary>
        public abstract IConnectionParameter CreateConnectionParameter(ConnectionParameterType connectionParameterType);

        /// <summary>
        /// Method that returns the supported connection types.
        /// </summary>
        public abstract IEnumerable<ConnectionType> ListSupportedConnectionTypes();

        /// <summary>
        /// Method that returns the supported disconnect modes.
        /// </summary>
        public abstract IEnumerable<DisconnectMode> ListSupportedDisconnectModes();

        /// <summary>
        /// Method that returns the connection parameter types supported for a connection type.
        /// </summary>
        public abstract IEnumerable<ConnectionParameterType> ListSupportedConnectionParameterTypes(
            ConnectionType connectionType);

        /// <summary>
        /// Method that connects to the sensor.
        /// </summary>
        public abstract void Connect(ConnectionSettings connectionSettings);

        /// <summary>
        /// Method that cancels a pending <see cref="Connect" />.
        /// </summary>
        public abstract void CancelConnect();

        /// <summary>
        /// Method that disconnects from the sensor.
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Method that disconnects from the sensor after putting it into the given mode.
        /// </summary>
        public abstract void Disconnect(DisconnectMode disconnectMode);

        /// <summary>
        /// The logger of the sensor.
        /// </summary>
        protected abstract Logger Logger { get; }

        /// <summary>
        /// Method that is called when the sensor has connected.
        /// </summary>
        protected virtual void OnConnected()
        {
        }

        /// <summary>
        /// Method that is called when the sensor starts to disconnect.
        /// </summary>
        protected virtual void OnDisconnecting()
        {
        }

        /// <summary>
        /// The connection state; setting Connected calls <see cref="OnConnected" /> and setting
        /// Disconnecting calls <see cref="OnDisconnecting" />.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get
            {
                return m_connectionState;
            }
            protected set
            {
                m_connectionState = value;
                if (value == ConnectionState.Connected)
                {
                    OnConnected();
                }
                else if (value == ConnectionState.Disconnecting)
                {
                    OnDisconnecting();
                }
            }
        }

        /// <summary>
        /// The settings of the current connection.
        /// </summary>
        public ConnectionSettings ConnectionSettings { get; protected set; }

        /// <summary>
        /// The driver that controls the sensor.
        /// </summary>
        public DriverBase Driver { get; protected set; }

        /// <summary>
        /// Dispose the sensor.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the sensor.
        /// </summary>
        /// <param name="disposing">True when called by <see cref="Dispose()" />, false when called by a finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
