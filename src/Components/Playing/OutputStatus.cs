namespace Norvovex.Components.Playing
{
    /// <summary>
    /// Where an output is in its life. Init leaves it Initialized, or in Standby when it could not
    /// start yet.
    /// </summary>
    public enum OutputStatus
    {
        New,
        Initialized,
        Standby,
        Error,
        Disposed
    }
}
