/*
 * Simulates turning a mock sensor's servo. TurnTo wraps a parameter in TurnToSettings, sets
 * TurnToState to InProgress, waits, and passes angle parameters to the sensor's simulator. A
 * finally block then sets the state back to Idle. CancelTurnTo sets a flag that TurnTo reads only
 * once, after its first wait. Only the angle parameter type is listed and creatable, and no
 * turn-to feature type is supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
  /// <summary>
  /// SsiServo is a mock feature for turning the servo.
  /// </summary>
  public class SsiServo : SsiServoBase
  {
    #region attribute
    private readonly MockSensorBase _sensor;
    /// <summary>
    /// Set by CancelTurnTo and cleared at the start of each TurnTo.
    /// </summary>
    private bool _cancelTurnTo;
    #endregion

    #region constructor

    /// <summary>
    /// helper constructor
    /// </summary>
    public SsiServo(MockSensorBase sensor)
    {
      _sensor = sensor;
    }

    #endregion

    #region method

    /// <inheritdoc />
    public override ITurnToFeature CreateTurnToFeature(TurnToFeatureType turnToFeatureType)
    {
      //currently no other TurnToFeatureType is supported.
      throw new ArgumentException("Turn to feature type is not supported.", "Turn to feature type");
    }

    /// <inheritdoc />
    public override void TurnTo(ITurnToParameter parameter)
    {
      if (parameter == null)
      {
        throw new ArgumentNullException("Parameter");
      }
      // The overload below does the work; this one only checks for null and wraps the parameter.
      TurnTo(new TurnToSettings(parameter));
    }

    /// <inheritdoc />
    public override void TurnTo(TurnToSettings turnToSettings)
    {
      if (turnToSettings == null)
      {
        throw new ArgumentNullException("Turn to settings.");
      }

      // Runs before the try block, so an exception here leaves TurnToState unchanged.
      _sensor.ThrowSensorErrors();
      // Cleared here, so a cancel made before TurnTo starts is discarded.
      _cancelTurnTo = false;


      try
      {
        // Set inside try so the finally block resets it to Idle on every exit, including the
        // cancel and unsupported-parameter exceptions.
        TurnToState = TurnToState.InProgress;
        MockSimulatorBase.WaitTimeOut(500);
        // The flag is read only here. A CancelTurnTo call made during the preceding wait ends the
        // turn with OperationCanceledException, and a later cancel has no effect on this call.
        if (!_cancelTurnTo)
        {
          // Only ITurnToParameterAngle reaches the simulator; any other parameter type throws
          // after the first wait.
          ITurnToParameterAngle parameterAngle = turnToSettings.Parameter as ITurnToParameterAngle;
          if (parameterAngle != null)
          {
            _sensor.Simulator.TurnTo(parameterAngle.Angles);
          }
          else
          {
            throw new ArgumentException("Unsupported ITurnToParameter.", "Turn to settings");
          }

          //wait so i can read the turnToState == InProgress in next request
          MockSimulatorBase.WaitTimeOut(200);
        }
        else
        {
          throw new OperationCanceledException("Operation has been canceled.");
        }
      }
      finally
      {
        TurnToState = TurnToState.Idle;
      }
    }

    public override void CancelTurnTo()
    {
      _sensor.ThrowSensorErrors(true);
      _cancelTurnTo = true;
    }

    /// <inheritdoc />
    public override IEnumerable<TurnToParameterType> ListSupportedTurnToParameterTypes()
    {
      yield return TurnToParameterType.TurnToAngleParameter;
    }

    /// <inheritdoc />
    public override IEnumerable<TurnToFeatureType> ListSupportedTurnToFeatureTypes(TurnToParameterType turnToParameterType)
    {
      // Empty for every parameter type, which matches CreateTurnToFeature always throwing.
      return Enumerable.Empty<TurnToFeatureType>();
    }

    /// <inheritdoc />
    public override ITurnToParameter CreateTurnToParameter(TurnToParameterType turnToParameterType)
    {
      if (TurnToParameterType.TurnToAngleParameter != turnToParameterType)
      {
        throw new ArgumentException("Unsupported turn to parameter.", "turn to parameter type");
      }
      return new TurnToParameterAngle { RightDeviationLimit = Math.PI, LeftDeviationLimit = Math.PI, UpDeviationLimit = Math.PI * 2, DownDeviationLimit = 0 };
    }

    #endregion
  }
}
