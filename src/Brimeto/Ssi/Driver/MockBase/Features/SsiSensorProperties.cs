/*
 * Supplies the mock sensor's identification as four fixed sensor properties: model, serial number,
 * firmware and name. They come from an overridden Properties iterator, and the sensor given to the
 * constructor is used only for its error check.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.SensorProperties;
using Brimeto.Ssi.Interfaces.SensorProperties;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
  /// <summary>
  /// SsiSensorProperties is a mock feature for retrieving sensor properties
  /// </summary>
  public class SsiSensorProperties : SsiSensorPropertiesBase
  {
    #region attribute

    private readonly MockSensorBase _sensor;

    #endregion

    #region constructor

    /// <summary>
    /// helper constructor
    /// </summary>
    public SsiSensorProperties(MockSensorBase sensor)
    {
      _sensor = sensor;
    }
    #endregion

    #region properties

    protected override IEnumerable<ISensorProperty> Properties
    {
      get
      {
        // Because the getter is an iterator, this check runs when enumeration starts, not when the
        // property is read, and it runs again on every new enumeration.
        _sensor.ThrowSensorErrors(true);
        // Each enumeration creates new property objects in this fixed order.
        yield return new SensorModelProperty { Value = "001" };
        yield return new SensorSerialNumberProperty { Value = "0815" };
        yield return new SensorFirmwareProperty { Value = "4711" };
        yield return new SensorNameProperty { Value = "Mock" };
      }
    }

    #endregion
  }
}
