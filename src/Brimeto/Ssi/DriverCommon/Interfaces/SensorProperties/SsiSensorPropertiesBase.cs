using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.SensorProperties;

namespace Brimeto.Ssi.DriverCommon.Interfaces.SensorProperties
{
    /// <summary>
    /// Base class of the feature that hands out the properties of the sensor.
    /// </summary>
    public abstract class SsiSensorPropertiesBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.SensorProperties; } }

        /// <summary>
        /// The properties of the sensor.
        /// </summary>
        protected abstract IEnumerable<ISensorProperty> Properties { get; }

        /// <summary>
        /// Returns the first property of type T, or null when the sensor has none.
        /// </summary>
        public T GetProperty<T>() where T : ISensorProperty
        {
            return Properties.OfType<T>().FirstOrDefault();
        }
    }
}
