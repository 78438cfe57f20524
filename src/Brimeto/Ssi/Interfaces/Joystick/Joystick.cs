namespace Brimeto.Ssi.Interfaces.Joystick
{
    /// <summary>
    /// The kinds of joystick turn.
    /// </summary>
    public enum JoystickTurnType
    {
        Preset,
        Variable
    }

    /// <summary>
    /// The states of a joystick turn.
    /// </summary>
    public enum TurningState
    {
        Stopped,
        Starting,
        Active,
        Stopping
    }

    /// <summary>
    /// A joystick turn.
    /// </summary>
    public interface IJoystickTurn
    {
        /// <summary>
        /// The kind of turn.
        /// </summary>
        JoystickTurnType Type { get; }
    }

    /// <summary>
    /// A joystick turn with a speed for each axis.
    /// </summary>
    public interface IJoystickTurnVariableDirection : IJoystickTurn
    {
        double HorizontalSpeed { get; set; }

        double VerticalSpeed { get; set; }
    }

    /// <summary>
    /// A joystick turn in a preset direction.
    /// </summary>
    public interface IJoystickTurnPresetDirection : IJoystickTurn
    {
        int Preset { get; set; }

        double Speed { get; set; }
    }

    /// <summary>
    /// A joystick turn with a speed for each axis.
    /// </summary>
    public class JoystickTurnVariableDirection : IJoystickTurnVariableDirection
    {
        public JoystickTurnVariableDirection(double horizontalSpeed, double verticalSpeed)
        {
            HorizontalSpeed = horizontalSpeed;
            VerticalSpeed = verticalSpeed;
        }

        public JoystickTurnType Type
        {
            get
            {
                return JoystickTurnType.Variable;
            }
        }

        public double HorizontalSpeed { get; set; }

        public double VerticalSpeed { get; set; }
    }

    /// <summary>
    /// A joystick turn in a preset direction.
    /// </summary>
    public class JoystickTurnPresetDirection : IJoystickTurnPresetDirection
    {
        public JoystickTurnPresetDirection(int preset)
        {
            Preset = preset;
        }

        public JoystickTurnType Type
        {
            get
            {
                return JoystickTurnType.Preset;
            }
        }

        public int Preset { get; set; }

        public double Speed { get; set; }
    }
}
