using System;

namespace Brimeto.Ssi.Interfaces.Tilt
{
    /// <summary>
    /// A horizontal and a vertical angle, in radians.
    /// </summary>
    public struct SphericalAngles
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="horizontalAngle">The horizontal angle.</param>
        /// <param name="verticalAngle">The vertical angle.</param>
        public SphericalAngles(double horizontalAngle, double verticalAngle)
            : this()
        {
            HorizontalAngle = horizontalAngle;
            VerticalAngle = verticalAngle;
        }

        /// <summary>
        /// The horizontal angle.
        /// </summary>
        public double HorizontalAngle { get; private set; }

        /// <summary>
        /// The vertical angle.
        /// </summary>
        public double VerticalAngle { get; private set; }

        /// <summary>
        /// Returns the angles with the given amounts added; the sums are not wrapped into a full turn.
        /// </summary>
        public static SphericalAngles Add(SphericalAngles angles, double horizontalAngle, double verticalAngle)
        {
            return new SphericalAngles(angles.HorizontalAngle + horizontalAngle, angles.VerticalAngle + verticalAngle);
        }
    }

    /// <summary>
    /// Whether the instrument stands level; inside the threshold means level, outside it tilted.
    /// </summary>
    public enum TiltState
    {
        Level,
        Tilted,
        InsideThreshold = Level,
        OutsideThreshold = Tilted
    }

    /// <summary>
    /// The tilt of the instrument: its state and its two components.
    /// </summary>
    public class LevelTilt
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="state">Level or tilted.</param>
        /// <param name="sinComponent">The sin component of the tilt.</param>
        /// <param name="cosComponent">The cos component of the tilt.</param>
        public LevelTilt(TiltState state, double sinComponent, double cosComponent)
        {
            State = state;
            SinComponent = sinComponent;
            CosComponent = cosComponent;
        }

        /// <summary>
        /// Level or tilted.
        /// </summary>
        public TiltState State { get; private set; }

        /// <summary>
        /// The sin component of the tilt.
        /// </summary>
        public double SinComponent { get; private set; }

        /// <summary>
        /// The cos component of the tilt.
        /// </summary>
        public double CosComponent { get; private set; }
    }

    /// <summary>
    /// Event args of a new tilt value.
    /// </summary>
    public class TiltChangedEventArgs : EventArgs
    {
        public TiltChangedEventArgs(LevelTilt tilt)
        {
            Tilt = tilt;
        }

        /// <summary>
        /// The new tilt.
        /// </summary>
        public LevelTilt Tilt { get; private set; }
    }

    /// <summary>
    /// Event args of a new tilt state.
    /// </summary>
    public class TiltStateChangedEventArgs : EventArgs
    {
        public TiltStateChangedEventArgs(TiltState state)
        {
            State = state;
        }

        /// <summary>
        /// The new tilt state.
        /// </summary>
        public TiltState State { get; private set; }
    }
}
