namespace Norvovex.Playback
{
    /// <summary>
    /// What a player is asked to do with a cue. The names go over the network in lower case, so
    /// they must not change.
    /// </summary>
    public enum PlaybackAction
    {
        None,
        Play,
        Pause,
        Resume,
        Stop,
        Replay,
        Show
    }
}
