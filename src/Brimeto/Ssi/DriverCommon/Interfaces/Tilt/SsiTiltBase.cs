using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Tilt
{
    /// <summary>
    /// Base class of the feature that reads and streams the tilt of the instrument.
    /// </summary>
    public abstract class SsiTiltBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.Tilt; } }

        /// <summary>
        /// Raised for each streamed tilt value.
        /// </summary>
        public event EventHandler<TiltChangedEventArgs> TiltChanged;

        /// <summary>
        /// Raised when the tilt state changes.
        /// </summary>
        public event EventHandler<TiltStateChangedEventArgs> TiltStateChanged;

        /// <summary>
        /// The state of the tilt stream.
        /// </summary>
        public StreamingState StreamingState { get; protected set; }

        public abstract IEnumerable<TiltState> ListSupportedTiltStates();

        public abstract LevelTilt GetTilt();

        public abstract void StartStreamingTiltValues();

        public abstract void StopStreamingTiltValues();

        /// <summary>
        /// Raises <see cref="TiltChanged" />.
        /// </summary>
        protected void OnTiltChanged(TiltChangedEventArgs e)
        {
            var handler = TiltChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="TiltStateChanged" />.
        /// </summary>
        protected void OnTiltStateChanged(TiltStateChangedEventArgs e)
        {
            var handler = TiltStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>
    /// Base class of the feature that switches the tilt compensator.
    /// </summary>
    public abstract class SsiTiltCompensatorBase : ISsiInterface
    {
        public InterfaceType InterfaceType { get { return InterfaceType.TiltCompensator; } }

        public abstract bool IsCompensatorEnabled { get; }

        public abstract void EnableCompensator();

        public abstract void DisableCompensator();
    }
}
