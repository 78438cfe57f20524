/*
 * Checks that a variable-direction joystick turn moves the simulator's horizontal angle while
 * active and leaves it still once stopped, and that a null turn is rejected.
 */
using System;
using Brimeto.Ssi.DriverCommon.Interfaces.Joystick;
using Brimeto.Ssi.Interfaces.Joystick;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class JoystickTests
    {
        [Fact]
        public void StartJoystickMovesTheAnglesUntilStopJoystick()
        {
            using (var sensor = TestSensor.Connected())
            {
                var joystick = sensor.GetInterface<SsiJoystickBase>();
                // CreateTurn returns the general turn type, and the cast exposes the horizontal
                // and vertical speeds.
                var turn = (IJoystickTurnVariableDirection)joystick.CreateTurn(JoystickTurnType.Variable);
                turn.HorizontalSpeed = 0.1;
                turn.VerticalSpeed = 0.0;

                joystick.StartJoystick(turn);
                Assert.Equal(TurningState.Active, joystick.TurningState);
                var start = sensor.Simulator.IdleAngles.HorizontalAngle;
                MockSimulatorBase.WaitTimeOut(1100);
                // With a horizontal speed of 0.1 and no vertical speed, the angle must rise by
                // more than 0.15 within about 1.1 s.
                Assert.True(sensor.Simulator.IdleAngles.HorizontalAngle - start > 0.15);

                joystick.StopJoystick();
                Assert.Equal(TurningState.Stopped, joystick.TurningState);
                var stop = sensor.Simulator.IdleAngles.HorizontalAngle;
                MockSimulatorBase.WaitTimeOut(1100);
                // The comparison is to four decimal places, so any motion that continues after
                // StopJoystick fails the test.
                Assert.Equal(stop, sensor.Simulator.IdleAngles.HorizontalAngle, 4);

                Assert.Throws<ArgumentNullException>(() => joystick.StartJoystick(null));
            }
        }
    }
}
