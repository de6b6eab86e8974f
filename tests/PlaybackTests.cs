using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Norvovex;
using Norvovex.Components;
using Norvovex.Components.Playing;
using Norvovex.Playback;
using Xunit;

/// <summary>
/// Playback through PlaybackManager as the player window drives it. Without a licence no cue is
/// played, so these follow the track, the clock and the index, and the refusal itself.
/// </summary>
public class PlaybackTests
{
    static bool playersLoaded;

    static PlaybackManager Start(params long[] times)
    {
        if (!playersLoaded)
        {
            if (PlayerManager.Instance.Proxies.Count == 0)
                PlayerManager.Instance.Load();
            PlaybackManager.Instance.Load();
            playersLoaded = true;
        }

        var project = TestProject.New();
        for (int i = 0; i < times.Length; i += 2)
        {
            var cue = Cue.Create(TextCue.TagName);
            cue.Start = times[i];
            cue.End = times[i + 1];
            project.Track.Add(cue);
        }

        var pbmgr = PlaybackManager.Instance;
        pbmgr.Reset();
        return pbmgr;
    }

    static bool WaitFor(Func<bool> condition)
    {
        var until = DateTime.Now.AddSeconds(5);
        while (!condition())
        {
            if (DateTime.Now > until)
                return false;
            Thread.Sleep(5);
        }
        return true;
    }

    static List<Tuple<int, long>> RecordIndexChanges(PlaybackManager pbmgr)
    {
        var changes = new List<Tuple<int, long>>();
        pbmgr.IndexChanged += (s, e) =>
        {
            lock (changes)
                changes.Add(Tuple.Create(pbmgr.Index, Clock.Instance.Time));
        };
        return changes;
    }

    [Fact]
    public void PlayMovesThroughTheTrackByTheClockAndStopsAfterTheLastCue()
    {
        var pbmgr = Start(0, 100, 150, 250, 300, 400);
        var changes = RecordIndexChanges(pbmgr);

        pbmgr.Play();
        Assert.Equal(PlaybackStatus.Playing, pbmgr.PlaybackStatus);
        Assert.True(WaitFor(() => pbmgr.PlaybackStatus == PlaybackStatus.Stopped));

        // Each cue moves Index past itself when the clock reaches its start; the last cue has no
        // next one to move to.
        lock (changes)
        {
            Assert.Equal(new[] { 1, 2 }, changes.Select(c => c.Item1));
            Assert.True(changes[1].Item2 >= 150);
        }
        Assert.False(Clock.Instance.IsRunning);
        Assert.False(Dispatcher.Instance.IsRunning);
        Assert.True(Clock.Instance.Time >= 400);
    }

    [Fact]
    public void DispatcherStartsACueAtItsStartAndSkipsTheCuesAfterTheLastPlayable()
    {
        // The two cues without a duration follow the last playable cue: they are never played.
        var pbmgr = Start(200, 300, 0, 0, 0, 0);
        var changes = RecordIndexChanges(pbmgr);

        pbmgr.Play();
        Thread.Sleep(100);
        Assert.Equal(0, pbmgr.Index);
        Assert.True(WaitFor(() => pbmgr.PlaybackStatus == PlaybackStatus.Stopped));

        lock (changes)
        {
            Assert.Equal(new[] { 1 }, changes.Select(c => c.Item1));
            Assert.True(changes[0].Item2 >= 200);
        }
        Assert.True(Clock.Instance.Time >= 300);
    }

    [Fact]
    public void RecordStampsEachCueStartFromTheClock()
    {
        var pbmgr = Start(5000, 6000, 7000, 8000);
        var track = ProjectManager.Instance.Project.Track;

        pbmgr.Record();
        Thread.Sleep(50);
        pbmgr.PlayCurrentCue();
        Assert.InRange(track[0].Start, 50, Clock.Instance.Time);
        Assert.Equal(0, track[0].End);
        Assert.Equal(1, pbmgr.Index);
        // Moving on does not seek the running clock to the next cue's old start.
        Assert.True(Clock.Instance.Time < 7000);

        Thread.Sleep(50);
        pbmgr.PlayCurrentCue();
        Assert.True(track[1].Start >= track[0].Start + 50);
        Assert.Equal(PlaybackStatus.Recording, pbmgr.PlaybackStatus);
        pbmgr.Stop();
    }

    [Fact]
    public void NextPreviousAndMoveToSeekTheClockAndAreRefusedWhilePlaying()
    {
        var pbmgr = Start(1000, 2000, 3000, 4000, 5000, 6000);
        var changes = RecordIndexChanges(pbmgr);

        pbmgr.MoveToNext();
        Assert.Equal(1, pbmgr.Index);
        Assert.Equal(3000, Clock.Instance.Time);
        pbmgr.MoveTo(2);
        Assert.Equal(5000, Clock.Instance.Time);
        pbmgr.MoveToNext();
        pbmgr.MoveToPrevious();
        Assert.Equal(1, pbmgr.Index);
        pbmgr.MoveTo(-1);
        Assert.Equal(1, pbmgr.Index);
        lock (changes)
            Assert.Equal(new[] { 1, 2, 1 }, changes.Select(c => c.Item1));

        pbmgr.Reset();
        pbmgr.Play();
        pbmgr.MoveToNext();
        pbmgr.MoveTo(2);
        Assert.Equal(0, pbmgr.Index);
        pbmgr.Stop();
    }

    [Fact]
    public void PlayCurrentCueMovesPastTheCueAndIsRefusedWhilePlaying()
    {
        var pbmgr = Start(1000, 2000, 3000, 4000, 5000, 6000);
        pbmgr.MoveTo(1);

        pbmgr.PlayCurrentCue();
        Assert.Equal(2, pbmgr.Index);
        Assert.Equal(5000, Clock.Instance.Time);

        pbmgr.Reset();
        pbmgr.Play();
        pbmgr.PlayCurrentCue();
        Assert.Equal(0, pbmgr.Index);
        pbmgr.Stop();
    }

    [Fact]
    public void StopEndsPlaybackAndFreezesTheClock()
    {
        var pbmgr = Start(10000, 11000);
        pbmgr.Play();
        Thread.Sleep(30);

        pbmgr.Stop();
        pbmgr.StopHandler(0);
        pbmgr.StopHandlers();
        Assert.Equal(PlaybackStatus.Stopped, pbmgr.PlaybackStatus);
        Assert.False(Dispatcher.Instance.IsRunning);
        long time = Clock.Instance.Time;
        Thread.Sleep(30);
        Assert.Equal(time, Clock.Instance.Time);
        Assert.Empty(pbmgr.Handlers);
    }

    [Fact]
    public void ClockIsSetOnlyWhileStopped()
    {
        var clock = Clock.Instance;
        clock.Stop();
        clock.Time = 5000;
        Assert.Equal(5000, clock.Time);

        clock.Start();
        clock.Time = 0;
        Assert.True(clock.Time >= 5000);

        clock.Stop();
        long time = clock.Time;
        Thread.Sleep(20);
        Assert.Equal(time, clock.Time);
        clock.Reset();
        Assert.Equal(0, clock.Time);
    }

    [Fact]
    public void PlayerManagerFindsTheProgramsPlayersAndStartsThemWithAProject()
    {
        Start();
        Assert.NotEmpty(PlayerManager.Instance.Proxies);
        Assert.All(PlayerManager.Instance.Proxies, p => Assert.Equal(ComponentStatus.Running, p.Status));
        Assert.NotEmpty(PlayerManager.Instance.RunningPlayers);

        ProjectManager.Instance.DisposeProject();
        Assert.All(PlayerManager.Instance.Proxies, p => Assert.Equal(ComponentStatus.Stopped, p.Status));
    }

    [Fact]
    public void WithoutALicenceTheHandlerRefusesToPlayACue()
    {
        var pbmgr = Start();
        var cue = Cue.Create(AudioCue.TagName);
        cue.End = 100;
        ProjectManager.Instance.Project.Track.Add(cue);
        Assert.Contains(PlayerManager.Instance.RunningPlayers, p => p.IsNotifyer && p.IsSupported(cue));

        Assert.False(cue.Enabled);
        Assert.False(PlayerManager.Instance.Handle(cue).Enabled);
        pbmgr.PlayCurrentCue();
        Thread.Sleep(200);
        Assert.Empty(pbmgr.Handlers);
    }
}
