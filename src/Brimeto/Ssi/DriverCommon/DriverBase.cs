namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// The licence of the application that uses a driver; the caller hands it to the driver.
    /// </summary>
    public interface IApplicationLicense
    {
    }

    /// <summary>
    /// Base class for all drivers.
    /// </summary>
    public abstract class DriverBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="license">Licensing information of the application.</param>
        protected DriverBase(IApplicationLicense license)
        {
        }
    }

    /// <summary>
    /// The log a sensor writes to.
    /// </summary>
    public class Logger
    {
    }
}
