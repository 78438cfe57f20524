using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;

namespace Brimeto.Ssi.Driver.MockBase
{
    /// <summary>
    /// Base class for mock drivers that may be used to discover mock sensors.
    /// </summary>
    public abstract class MockDriverBase : DriverBase
    {
        /// <summary>
        /// Constructor, driver license information must be passed to base class.
        /// </summary>
        /// <param name="license">Licensing information required to enumerate sensors.</param>            
        protected MockDriverBase(IApplicationLicense license)
            : base(license)
        {
        }
    }

    /// <summary>
    /// Base class for mock sensor that can simulate sensor connection, busy, and interface retrieval.
    /// </summary>
    public abstract class MockSensorBase : SensorBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="driver">Driver to take over control of</param>
        /// <param name="simulator">Simulator backing the mock sensor</param>
        protected MockSensorBase(MockDriverBase driver, MockSimulatorBase simulator)
        {
            Driver = driver;
            Simulator = simulator;
        }

        /// <summary>
        /// Method that is used to create the interfaces of the mock sensor.
        /// </summary>
        /// <returns>Returns the interfaces supported by the mock sensor.</returns>
        protected abstract IEnumerable<ISsiInterface> CreateInterfaces();

        #region Overrides

        /// <summary>
        /// Destructor to clean sensor base.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
            Justification = "Verified that GC.SuppressFinalize() was called in Dispose Pattern below.")]
        ~MockSensorBase()
        {
            // Passing false keeps the finalizer from disposing the simulator, which may already
            // have been finalized.
            Dispose(false);
        }

        /// <summary>
        /// Method that is called when sensor is connected.
        /// </summary>
        protected override void OnConnected()
        {
            base.OnConnected();
            // ToArray evaluates CreateInterfaces once per connection, so every GetInterface call
            // during that connection sees the same instances.
            m_interfaces = CreateInterfaces().ToArray();
        }

        /// <summary>
        /// Method that is called when sensor is disconnecting.
        /// </summary>
        protected override void OnDisconnecting()
        {
            base.OnDisconnecting();
            // An empty array rather than null keeps GetInterface and the List methods free of null
            // checks.
            m_interfaces = new ISsiInterface[0];
        }

        /// <summary>
        /// Method that is called to retrieve a sensor interface.
        /// </summary>
        /// <typeparam name="T">Type derived from ISsiInterface</typeparam>
        /// <returns>Interface class or null if interface is not supported</returns>
        /// <exception cref="NotConnectedException">
        /// Thrown when attempting to retrieve an interface when not connected to a sensor.
        /// </exception>
        public override T GetInterface<T>()
        {
            if (!IsSensorConnected)
            {
                throw new NotConnectedException();
            }
            // This returns the first interface assignable to T, or default(T) when none matches.
            return m_interfaces.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Method that returns the interface types supported by connected sensor driver.
        /// </summary>
        /// <returns>An enumeration of the supported interface types.</returns>
        public override IEnumerable<InterfaceType> ListSupportedInterfaceTypes()
        {
            // Select captures the array held at call time. An enumeration taken while connected
            // keeps listing those interfaces after a disconnect replaces the field. Without a
            // connection, the result is empty rather than an exception.
            return m_interfaces.Select(interf => interf.InterfaceType);
        }

        /// <summary>
        /// Method returns a list of licensed interface types
        /// </summary>
        /// <returns>An enumeration of the licensed interface types.</returns>
        public override IEnumerable<InterfaceType> ListLicensedInterfaceTypes()
        {
            // Licensed and supported types are the same set here.
            return m_interfaces.Select(interf => interf.InterfaceType);
        }
        #endregion Overrides

        #region Published Accessors

        /// <summary>
        /// Read only property used query if a sensor is currently busy with a conversation.
        /// </summary>
        /// <value>True if busy, false otherwise.</value>
        public bool IsSensorBusy
        {
            get
            {
                return Simulator.IsBusy;
            }
        }

        /// <summary>
        /// Read only property used query if a sensor is currently connected.
        /// </summary>
        /// <value>True if connected, false otherwise.</value>
        public bool IsSensorConnected
        {
            get
            {
                return (ConnectionState == ConnectionState.Connected);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method used to throw sensor errors if the sensor is not yet connected or busy
        /// Useful to add to the beginning of your commands to throw these errors.
        /// </summary>
        /// <exception cref="SensorBusyException">If the sensor is busy with another command</exception>
        /// <exception cref="NotConnectedException">If the sensor is not currently connected</exception>
        public void ThrowSensorErrors()
        {
            ThrowSensorErrors(false);
        }

        /// <summary>
        /// Method used to throw sensor errors if the sensor is not yet connected or busy
        /// Useful to add to the beginning of your commands to throw these errors.
        /// Override is only used for internal commands will sensor is busy
        /// </summary>
        /// <param name="ignoreBusy">
        /// Override busy var used for internal commands like Disconnect
        /// and ExitSleepMode which may be busy themselves.
        /// </param>
        /// <exception cref="SensorBusyException">If the sensor is busy with another command</exception>
        /// <exception cref="NotConnectedException">If the sensor is not currently connected</exception>
        public void ThrowSensorErrors(bool ignoreBusy)
        {
            // Busy is checked before connection, so a sensor that is busy and not connected throws
            // SensorBusyException unless ignoreBusy is true. ignoreBusy skips only the busy check.
            if (IsSensorBusy)
            {
                if (!ignoreBusy)
                {
                    throw new SensorBusyException();
                }
            }

            if (!IsSensorConnected)
            {
                throw new NotConnectedException();
            }
        }
        #endregion Methods

        #region Connectivity

        /// <summary>
        /// Method used to create an instance of a connection parameter that is supported by the sensor driver for given
        /// connection type.
        /// </summary>
        /// <param name="connectionParameterType">Type of connection parameter to create.</param>
        /// <returns>An instance of an connection parameter that can be used for the given connection type.</returns>
        public override IConnectionParameter CreateConnectionParameter(ConnectionParameterType connectionParameterType)
        {
            // This throws for every type, which matches the empty list from
            // ListSupportedConnectionParameterTypes.
            throw new ArgumentException("Unsupported connection parameter type.", "Connection parameter type");
        }

		/// <summary>
		/// Method to return a list of supported connection types.
		/// </summary>
		/// <returns>An enumeration of the supported connection types.</returns>
		public override IEnumerable<ConnectionType> ListSupportedConnectionTypes()
		{
			return new[] { ConnectionType.SyncMock };
		}

        /// <summary>
        /// Method used to list the supported disconnect modes.
        /// </summary>
        /// <returns>A list of DisconnectMode values.</returns>
        public override IEnumerable<DisconnectMode> ListSupportedDisconnectModes()
        {
            // This is a single element holding the enum's default value.
            return new DisconnectMode[1];
        }

        /// <summary>
        /// Method that returns a list of connection parameter names.
        /// </summary>
        /// <param name="connectionType">Connection type to list supported connection parameter types.</param>
        /// <returns>
        /// An enumeration of connection parameter types that are supported by the sensor driver based on the
        /// connection type.
        /// </returns>
        public override IEnumerable<ConnectionParameterType> ListSupportedConnectionParameterTypes(
            ConnectionType connectionType)
        {
            // SyncMock needs no connection parameters.
            return Enumerable.Empty<ConnectionParameterType>();
        }

        /// <summary>
        /// Method that is used to connect to a sensor with a given connection setting form item.
        /// </summary>
        /// <param name="connectionSettings">Connection settings used to connect to sensor.</param>
        /// <exception cref="AlreadyConnectedException">
        /// Thrown when attempting to connect to a device that is already connected.
        /// </exception>
        /// <exception cref="OperationCanceledException">
        /// Thrown when <see cref="CancelConnect" /> method is called while attempting to connect.
        /// </exception>
        public override void Connect(ConnectionSettings connectionSettings)
        {
            if (connectionSettings == null)
            {
                throw new ArgumentNullException("Connection settings.");
            }
            // Clearing the flag before the state checks means a CancelConnect issued before this
            // call does not cancel it. The event is auto-reset, so a Set left over from such a
            // call still releases the wait below at once, and the connect then succeeds without
            // the delay.
            m_connectCanceled = false;
            if (ConnectionState == ConnectionState.Connected)
            {
                throw new AlreadyConnectedException("Already connected.");
            }
            // A call made while Connecting or Disconnecting returns without error and without
            // changing state.
            if (ConnectionState != ConnectionState.Disconnected)
            {
                return;
            }
            // The state is set to Connecting before the wait, so a second Connect during the wait
            // takes the silent return above.
            ConnectionState = ConnectionState.Connecting;
            // Wait for pending cancel
            m_cancelPending.WaitOne(m_connectWaitTimeOut);
            // The flag is read only after the wait, so the wait doubles as the simulated
            // connection time. With no CancelConnect, it runs the full 1000 ms and then connects.
            // A cancel releases it early and the connect fails.
            if(m_connectCanceled)
            {
                ConnectionState = ConnectionState.Disconnected;
                throw new OperationCanceledException("User canceled connection");
            }
            // The settings are stored only once the connect is no longer cancelable, so a canceled
            // attempt leaves the previous settings in place.
            ConnectionSettings = connectionSettings;
            ConnectionState = ConnectionState.Connected;
        }

        /// <summary>
        /// Method that is used to cancel a pending connection set off from calling the <see cref="Connect" /> method.
        /// </summary>
        /// <remarks>
        /// This versions ignores the cancel delegates
        /// </remarks>
        public override void CancelConnect()
        {
            // The flag is set before the event so that the woken Connect sees it.
            m_connectCanceled = true;
            m_cancelPending.Set();
        }

        /// <summary>
        /// Method used to disconnect from a sensor with specific inactivity mode.
        /// </summary>
        /// <param name="disconnectMode">Inactivity mode for sensor to go into before disconnection.  Bring sensor
        /// inactivity mode to full power down or low power inactive mode before disconnecting if
        /// motor supported</param>
        public override void Disconnect(DisconnectMode disconnectMode)
        {
            // The disconnect mode is not used. Every mode behaves like the parameterless
            // Disconnect.
            Disconnect();
        }

        /// <summary>
        /// Method used to disconnect from a sensor with sensors last know inactivity mode.
        /// </summary>
        public override void Disconnect()
        {
            // Verify that we are connected; a busy sensor is waited on below.
            ThrowSensorErrors(true);
            // The state has already passed the connected check. From here it is Disconnecting until
            // the outcome below.
            ConnectionState = ConnectionState.Disconnecting;
            // This is the simulated disconnect delay of 100 ms. It elapses before the busy wait.
            MockSimulatorBase.WaitTimeOut(m_disconnectTimeOut);
            try
            {
                Simulator.WaitOnNoLongerBusy();
                ConnectionState = ConnectionState.Disconnected;
            }
            catch (InvalidOperationException)
            {
                ConnectionState = ConnectionState.Connected;
            }
        }

        /// <summary>
        /// Simulated disconnect time out
        /// </summary>
        private readonly int m_disconnectTimeOut = 100;

        /// <summary>
        /// Simulated connect wait time out
        /// </summary>
        private readonly int m_connectWaitTimeOut = 1000;

        /// <summary>
        /// Event wait handle used to simulate cancel connect
        /// </summary>
        private readonly AutoResetEvent m_cancelPending = new AutoResetEvent(false);

        /// <summary>
        /// Was the connect call canceled
        /// </summary>
        private bool m_connectCanceled;
        #endregion Connectivity

        #region Private Members

        /// <summary>
        /// Mock device interfaces
        /// </summary>
        private ISsiInterface[] m_interfaces = new ISsiInterface[0];
        #endregion

        #region Private Properties

        /// <summary>
        /// Read/Write accessor to derived driver base class
        /// </summary>
        /// <remarks>
        /// Getting this property will return default null if not a MockDriverBase type driver.
        /// </remarks>
        /// <value>Mock Driver type</value>
        public MockDriverBase Driver
        {
            get
            {
                // If the stored driver is not a MockDriverBase, this yields null rather than
                // throwing.
                return base.Driver as MockDriverBase;
            }

            private set
            {
                base.Driver = value;
            }
        }

        /// <summary>
        /// The mock sensor simulator.
        /// </summary>
        public MockSimulatorBase Simulator { get; private set; }

        /// <summary>
        /// Protected accessor for logger
        /// </summary>
        protected override Logger Logger
        {
            get
            {
                return null;
            } 
        }

        #endregion Private Properties

        #region Dispose of sensor base
        /// <summary>
        /// Dispose Method of the base sensor.
        /// </summary>
        /// <param name="disposing">Disposing boolean, don't dispose if called by destructor.</param>
        protected override void Dispose(bool disposing)
        {
            // If disposing equals true, dispose the simulator
            if (disposing)
            {
                // The simulator is disposed only on the explicit Dispose path.
                if (Simulator != null)
                {
                    Simulator.Dispose();
                }
                m_cancelPending.Close();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
