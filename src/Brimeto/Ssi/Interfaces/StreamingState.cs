namespace Brimeto.Ssi.Interfaces
{
    /// <summary>
    /// The states of a stream of values from the sensor.
    /// </summary>
    public enum StreamingState
    {
        NotStarted,
        StartPending,
        Started,
        StopPending
    }
}
