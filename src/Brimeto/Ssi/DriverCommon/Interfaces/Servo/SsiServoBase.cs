using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Servo
{
    /// <summary>
    /// Base class of the feature that turns the instrument to a target.
    /// </summary>
    public abstract class SsiServoBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.Servo; } }

        /// <summary>
        /// The state of the turn-to.
        /// </summary>
        public TurnToState TurnToState { get; protected set; }

        public abstract ITurnToFeature CreateTurnToFeature(TurnToFeatureType turnToFeatureType);

        public abstract void TurnTo(ITurnToParameter parameter);

        public abstract void TurnTo(TurnToSettings turnToSettings);

        public abstract void CancelTurnTo();

        public abstract IEnumerable<TurnToParameterType> ListSupportedTurnToParameterTypes();

        public abstract IEnumerable<TurnToFeatureType> ListSupportedTurnToFeatureTypes(TurnToParameterType turnToParameterType);

        public abstract ITurnToParameter CreateTurnToParameter(TurnToParameterType turnToParameterType);
    }
}
