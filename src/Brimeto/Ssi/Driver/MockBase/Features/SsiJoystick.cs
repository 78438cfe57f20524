/*
 * Drives a mock sensor's simulator through the joystick contract. CreateTurn builds a preset or
 * variable turn, StartJoystick checks it and passes its values on through ProcessStartJoystick,
 * and StopJoystick halts the simulator. Start and stop both call the sensor's ThrowSensorErrors
 * first. They then move TurningState through a transitional value and set it back if the simulator
 * call throws, so callers get the exception along with a settled state.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Joystick;
using Brimeto.Ssi.Interfaces.Joystick;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
    public class SsiJoystick : SsiJoystickBase
    {
        readonly MockSensorBase m_Sensor;

        public SsiJoystick(MockSensorBase sensor)
        {
            m_Sensor = sensor;
        }

        public override IEnumerable<JoystickTurnType> ListSupportedTurnTypes()
        {
            yield return JoystickTurnType.Preset;
            yield return JoystickTurnType.Variable;
        }
        
        public override IJoystickTurn CreateTurn(JoystickTurnType turnType)
        {
            if (!IsSupported(turnType))
                throw new ArgumentException("Unsupported turn type. Use ListSupportedTurnTypes() to get supported types.", "Turn type");

            switch (turnType)
            {
                case JoystickTurnType.Preset:
                    return new JoystickTurnPresetDirection(1);
                case JoystickTurnType.Variable:
                    return new JoystickTurnVariableDirection(1,1);
                default:
                    throw new ArgumentOutOfRangeException(turnType.ToString());
            }
        }
        

        public override void StartJoystick(IJoystickTurn turn)
        {
            if (turn == null)
                throw new ArgumentNullException("turn");

            // Not supported turn
            if (!IsSupported(turn.Type))
                throw new ArgumentException("Given joystick turn is not supported.", "turn");

            m_Sensor.ThrowSensorErrors();

            try
            {
                // Starting is set before the simulator call. On any failure the state becomes
                // Stopped, not whatever it was before the call.
                TurningState = TurningState.Starting;
                ProcessStartJoystick(turn);
            }
            catch
            {
                TurningState = TurningState.Stopped;
                throw;
            }

            TurningState = TurningState.Active;
        }

        public override void StopJoystick()
        {
            m_Sensor.ThrowSensorErrors();

            try
            {
                // If the simulator throws, the state is set to Active, whatever it was before the
                // call.
                TurningState = TurningState.Stopping;

                m_Sensor.Simulator.StopJoystick();

                TurningState = TurningState.Stopped;
            }
            catch
            {
                TurningState = TurningState.Active;
                throw;
            }
        }

        private void ProcessStartJoystick(IJoystickTurn turn)
        {
            switch (turn.Type)
            {
                case JoystickTurnType.Variable:
                    // The cast depends on Type matching the interface the object implements. If
                    // they don't match, InvalidCastException is thrown, and StartJoystick's catch
                    // sets the state to Stopped and rethrows it.
                    IJoystickTurnVariableDirection variableTurn = (IJoystickTurnVariableDirection)turn;
                    m_Sensor.Simulator.StartJoystick(variableTurn.HorizontalSpeed, variableTurn.VerticalSpeed);
                    break;
                case JoystickTurnType.Preset:
                    IJoystickTurnPresetDirection presetTurn = (IJoystickTurnPresetDirection)turn;
                    // The fractional speed is scaled by 100 and truncated: a Speed of 0.456 gives
                    // 45.6, which is passed as 45.
                    m_Sensor.Simulator.StartJoystick(presetTurn.Preset, (int)(presetTurn.Speed * 100));
                    break;
            }
        }
        
    }
}
