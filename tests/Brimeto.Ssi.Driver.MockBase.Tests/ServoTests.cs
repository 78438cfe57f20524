/*
 * Checks the servo's TurnTo method. An angle parameter must bring the simulator to the target
 * angles and return the turn state to idle. A cancel from another thread must make TurnTo throw
 * OperationCanceledException. A parameter of another type must throw ArgumentException. After each
 * failure the turn state must be back to idle.
 */
using System;
using System.Threading;
using Brimeto.Ssi.DriverCommon.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.Tilt;
using Xunit;

namespace Brimeto.Ssi.Driver.MockBase.Tests
{
    public class ServoTests
    {
        /// <summary>
        /// A parameter that is not an angle parameter.
        /// </summary>
        private class OtherParameter : ITurnToParameter
        {
        }

        [Fact]
        public void TurnToReachesTheTargetAngles()
        {
            using (var sensor = TestSensor.Connected())
            {
                var servo = sensor.GetInterface<SsiServoBase>();
                // CreateTurnToParameter returns the general parameter type, and the cast gives
                // access to Angles.
                var parameter = (ITurnToParameterAngle)servo.CreateTurnToParameter(TurnToParameterType.TurnToAngleParameter);
                parameter.Angles = new SphericalAngles(0.6, 1.2);

                // TurnTo returns only after the turn has ended, so the angles can be checked
                // straight away.
                servo.TurnTo(parameter);

                // Three decimal places allow a small difference between the requested angles and
                // the angles reached.
                Assert.Equal(0.6, sensor.Simulator.IdleAngles.HorizontalAngle, 3);
                Assert.Equal(1.2, sensor.Simulator.IdleAngles.VerticalAngle, 3);
                Assert.Equal(TurnToState.Idle, servo.TurnToState);
            }
        }

        [Fact]
        public void TurnToFailsWhenCanceledOrGivenAnotherParameter()
        {
            using (var sensor = TestSensor.Connected())
            {
                var servo = sensor.GetInterface<SsiServoBase>();
                // The parameter keeps its default angles, and the turn only has to be still
                // running when the cancel arrives 200 ms later.
                var parameter = servo.CreateTurnToParameter(TurnToParameterType.TurnToAngleParameter);
                var cancel = new Thread(() =>
                {
                    Thread.Sleep(200);
                    servo.CancelTurnTo();
                });
                cancel.Start();

                Assert.Throws<OperationCanceledException>(() => servo.TurnTo(parameter));
                cancel.Join();
                Assert.Equal(TurnToState.Idle, servo.TurnToState);

                // OtherParameter implements only ITurnToParameter, so it is not an angle parameter
                // and is refused.
                Assert.Throws<ArgumentException>(() => servo.TurnTo(new OtherParameter()));
                Assert.Equal(TurnToState.Idle, servo.TurnToState);
            }
        }
    }
}
