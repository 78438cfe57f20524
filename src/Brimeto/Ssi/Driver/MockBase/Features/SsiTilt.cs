using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Tilt;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.Driver.MockBase.Features
{
    /// <summary>
    /// Simulated tilt feature that reads its values from the mock sensor's simulator and raises
    /// tilt and tilt-state events.
    /// </summary>
    public class SsiTilt : SsiTiltBase
    {
        // the mock sensor
        readonly MockSensorBase MockSensor;

        bool _TiltStreamingMode;

        // state of the tilt, inside or outside the threshold
        TiltState _TiltState;

        public SsiTilt(
            MockSensorBase sensor)
        {
            MockSensor = sensor;

            // Subscribed for the object's lifetime, so tilt-state changes are raised even while
            // streaming is off.
            MockSensor.Simulator.TiltChanged += OnSimulatorTiltChanged;

            _TiltStreamingMode = false;
        }

        public override IEnumerable<TiltState> ListSupportedTiltStates()
        {
            yield return TiltState.InsideThreshold;
            yield return TiltState.OutsideThreshold;
        }

        public override LevelTilt GetTilt()
        {
            MockSensor.ThrowSensorErrors();

            return MockSensor.Simulator.GetTilt();
        }

        /// <summary>
        /// Steps through StartPending to Started, so observers of StreamingState see both
        /// transitions in order.
        /// </summary>
        public override void StartStreamingTiltValues()
        {
            MockSensor.ThrowSensorErrors();

            StreamingState = StreamingState.StartPending;

            _TiltStreamingMode = true;

            StreamingState = StreamingState.Started;
        }

        /// <summary>
        /// Mirrors the start sequence: StopPending then NotStarted, with the mode flag cleared
        /// between the two.
        /// </summary>
        public override void StopStreamingTiltValues()
        {
            MockSensor.ThrowSensorErrors();

            StreamingState = StreamingState.StopPending;

            _TiltStreamingMode = false;

            StreamingState = StreamingState.NotStarted;

        }

        void OnSimulatorTiltChanged(
            object sender,
            TiltChangedEventArgs e)
        {
            // Values are only forwarded while streaming is on.
            if (_TiltStreamingMode)
            {
                OnTiltChanged(e);
            }

            // Raised only when the state differs from the last one seen; the first value that is
            // not the default state also triggers it.
            if (_TiltState != e.Tilt.State)
            {
                OnTiltStateChanged(new TiltStateChangedEventArgs(e.Tilt.State));
                // Stored after raising, so handlers still see the old field value.
                _TiltState = e.Tilt.State;
            }
        }

    }
}
