using Brimeto.Ssi.DriverCommon.Interfaces;

using System;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
  /// <summary>
  /// SsiPressure is a mock feature for retrieving the current pressure.
  /// </summary>
  public class SsiPressure : SsiPressureBase
  {
    #region attribute

    private readonly MockSensorBase _sensor;

    #endregion

    #region constructor

    /// <summary>
    /// helper constructor
    /// </summary>
    public SsiPressure(MockSensorBase sensor)
    {
      _sensor = sensor;
    }
    #endregion

    #region methods

    /// <inheritdoc />
    public override double GetPressure()
    {
      // Configured sensor errors take precedence over any reading.
      _sensor.ThrowSensorErrors(true);
      // NextDouble is in [0, 1), so readings fall in [950, 1050); 0.25 gives -0.25*100+1000 = 975.
      return (new Random().NextDouble() - 0.5)*100 + 1000;
    }

    #endregion
  }
}
