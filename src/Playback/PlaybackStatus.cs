namespace Norvovex.Playback
{
    /// <summary>
    /// What the playback manager is doing: nothing, playing the track by the clock, or recording
    /// the times of cues started by hand.
    /// </summary>
    public enum PlaybackStatus
    {
        Stopped,
        Playing,
        Recording
    }
}
