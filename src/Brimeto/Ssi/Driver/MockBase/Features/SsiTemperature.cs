using Brimeto.Ssi.DriverCommon.Interfaces;

using System;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
  /// <summary>
  /// SsiTemperature is a mock feature for retrieving the current temperature.
  /// </summary>
  public class SsiTemperature : SsiTemperatureBase
  {
    #region attribute

    private readonly MockSensorBase _sensor;

    #endregion

    #region constructor

    /// <summary>
    /// helper constructor
    /// </summary>
    public SsiTemperature(MockSensorBase sensor)
    {
      _sensor = sensor;
    }
    #endregion

    #region methods

    /// <inheritdoc />
    public override double GetTemperature()
    {
      // Configured sensor errors take precedence over any reading.
      _sensor.ThrowSensorErrors(true);
      // The result is in [19, 21); 0.75 gives 0.25*2+20 = 20.5.
      return (new Random().NextDouble() - 0.5) * 2 + 20;
    }

    #endregion
  }
}
