using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.Interfaces.Servo
{
    /// <summary>
    /// The kinds of turn-to parameter.
    /// </summary>
    public enum TurnToParameterType
    {
        TurnToAngleParameter
    }

    /// <summary>
    /// The kinds of turn-to feature.
    /// </summary>
    public enum TurnToFeatureType
    {
    }

    /// <summary>
    /// The states of a turn-to.
    /// </summary>
    public enum TurnToState
    {
        Idle,
        InProgress
    }

    /// <summary>
    /// Where a turn-to goes.
    /// </summary>
    public interface ITurnToParameter
    {
    }

    /// <summary>
    /// A turn-to to the given angles.
    /// </summary>
    public interface ITurnToParameterAngle : ITurnToParameter
    {
        SphericalAngles Angles { get; set; }
    }

    /// <summary>
    /// A feature that adds to a turn-to.
    /// </summary>
    public interface ITurnToFeature
    {
    }

    /// <summary>
    /// A turn-to to the given angles, within the deviation limits.
    /// </summary>
    public class TurnToParameterAngle : ITurnToParameterAngle
    {
        public SphericalAngles Angles { get; set; }

        public double RightDeviationLimit { get; set; }

        public double LeftDeviationLimit { get; set; }

        public double UpDeviationLimit { get; set; }

        public double DownDeviationLimit { get; set; }
    }

    /// <summary>
    /// The settings of a turn-to.
    /// </summary>
    public class TurnToSettings
    {
        public TurnToSettings(ITurnToParameter parameter)
        {
            Parameter = parameter;
        }

        /// <summary>
        /// Where the turn-to goes.
        /// </summary>
        public ITurnToParameter Parameter { get; private set; }
    }
}
