using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Joystick;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Joystick
{
    /// <summary>
    /// Base class of the feature that turns the instrument like a joystick.
    /// </summary>
    public abstract class SsiJoystickBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.Joystick; } }

        /// <summary>
        /// The state of the joystick turn.
        /// </summary>
        public TurningState TurningState { get; protected set; }

        public abstract IEnumerable<JoystickTurnType> ListSupportedTurnTypes();

        public abstract IJoystickTurn CreateTurn(JoystickTurnType turnType);

        public abstract void StartJoystick(IJoystickTurn turn);

        public abstract void StopJoystick();

        /// <summary>
        /// True if the turn type is one of <see cref="ListSupportedTurnTypes" />.
        /// </summary>
        protected bool IsSupported(JoystickTurnType turnType)
        {
            return ListSupportedTurnTypes().Contains(turnType);
        }
    }
}
