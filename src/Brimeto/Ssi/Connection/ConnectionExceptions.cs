using System;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// Thrown when a sensor that is already connected is connected again.
    /// </summary>
    public class AlreadyConnectedException : InvalidOperationException
    {
        public AlreadyConnectedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Thrown when a sensor that is not connected is used.
    /// </summary>
    public class NotConnectedException : InvalidOperationException
    {
        public NotConnectedException()
            : base("The sensor is not connected.")
        {
        }
    }

    /// <summary>
    /// Thrown when a sensor is used while it is busy with another command.
    /// </summary>
    public class SensorBusyException : InvalidOperationException
    {
        public SensorBusyException()
            : base("The sensor is busy with another command.")
        {
        }
    }
}
