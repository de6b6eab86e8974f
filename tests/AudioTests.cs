using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CSCore;
using CSCore.Codecs;
using CSCore.Codecs.WAV;
using Norvovex;
using Norvovex.Components.Devices.Local;
using Norvovex.Components.Playing;
using Norvovex.Components.Playing.Audio;
using Norvovex.Media.Audio;
using Xunit;

/// <summary>
/// The audio player and the local audio input on the stand-in devices. Without a licence no cue
/// reaches a player through PlaybackManager, so these start behind the check: at Player.Play,
/// Pause, Resume and Stop, and at the input's own calls.
/// </summary>
public class AudioTests : IDisposable
{
    static readonly string RenderId = AudioManager.Instance.RenderDevices.Single().DeviceID;
    static readonly string CaptureId = AudioManager.Instance.CaptureDevices.Single().DeviceID;
    static bool inputsLoaded;

    readonly List<string> files = new List<string>();
    AudioPlayerProxy proxy;

    static AudioTests()
    {
        // Every stop posts to the audio relay's fixed host name: the posts go to a proxy on this
        // machine where nothing listens, so no test reaches the network.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port, false);
    }

    public void Dispose()
    {
        if (proxy != null)
            proxy.DisposeProject();
        ProjectManager.Instance.DisposeProject();
        foreach (var file in files)
            File.Delete(file);
    }

    /// <summary>
    /// A fresh project with the given number of languages and the program's audio player running
    /// on it, each output set to the stand-in devices as the settings page would set them.
    /// </summary>
    AudioPlayer StartPlayer(int languages)
    {
        var project = TestProject.New();
        while (project.Languages.Count < languages)
            project.Languages.Add(Language.Create());
        proxy = new AudioPlayerProxy();
        proxy.LoadProject(project);
        var player = (AudioPlayer)proxy.GetPlayer();
        foreach (var output in player.Outputs.Values)
        {
            output.Properties.SetString(AudioOutput.TagoutputDevice, RenderId);
            output.Properties.SetString(AudioOutput.TagInputDevice, CaptureId);
        }
        return player;
    }

    string Wav(int milliseconds)
    {
        var file = Path.GetTempFileName();
        files.Add(file);
        using (var writer = new WaveWriter(file, new WaveFormat(8000, 16, 1)))
            writer.Write(new byte[16 * milliseconds], 0, 16 * milliseconds);
        return file;
    }

    static AudioCue CueOn(params string[] locations)
    {
        var cue = (AudioCue)Cue.Create(AudioCue.TagName);
        for (int i = 0; i < locations.Length; i++)
            ((AudioContent)cue.Contents[i]).Location = new Uri(locations[i]);
        return cue;
    }

    static IDictionary<AudioOutput, AudioFilePlayer> FilePlayers(AudioPlayer player)
    {
        var field = typeof(AudioPlayer).GetField("audioPlayers", BindingFlags.NonPublic | BindingFlags.Instance);
        return (IDictionary<AudioOutput, AudioFilePlayer>)field.GetValue(player);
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

    [Fact]
    public void AnAudioCuePlaysEachLanguageOnItsOutputAtItsLevelAndEndsByItself()
    {
        var player = StartPlayer(2);
        var cue = CueOn(Wav(500), Wav(1200));
        cue.Level = -30;
        var played = new List<AudioContent>();
        Action<AudioContent> onPlay = played.Add;
        AudioPlayer.onAudioPlayCallback += onPlay;
        var events = new List<string>();
        player.Playing += (s, e) => { if (s == cue) lock (events) events.Add("playing"); };
        player.Stopped += (s, e) => { if (s == cue) lock (events) events.Add("stopped"); };
        try
        {
            player.Play(cue);
        }
        finally
        {
            AudioPlayer.onAudioPlayCallback -= onPlay;
        }

        var filePlayers = FilePlayers(player);
        Assert.Equal(player.Outputs.Values, filePlayers.Keys);
        Assert.All(filePlayers.Values, p => Assert.True(p.Active));
        Assert.All(filePlayers.Values, p => Assert.Equal(0.7f, p.Volume));
        Assert.Equal(cue.Contents, played);

        // The position is in milliseconds, from the longest file.
        Thread.Sleep(300);
        Assert.InRange(player.GetPosition(cue), 200, 1200);

        Assert.True(WaitFor(() => { lock (events) return events.Contains("stopped"); }));
        Assert.Equal(new[] { "playing", "stopped" }, events);
        Assert.Empty(filePlayers);
    }

    [Fact]
    public void ALoopingCuePausesResumesAndStops()
    {
        var player = StartPlayer(1);
        var cue = CueOn(Wav(200));
        cue.Loop = true;
        int stopCalls = 0, stopped = 0;
        Action onStop = () => stopCalls++;
        player.Stopped += (s, e) => stopped++;

        player.Play(cue);
        Thread.Sleep(500);
        var filePlayer = FilePlayers(player).Values.Single();
        Assert.True(filePlayer.Active);
        Assert.Equal(0, stopped);
        Assert.InRange(player.GetPosition(cue), 0, 200);

        player.Pause(cue);
        Thread.Sleep(100);
        int paused = player.GetPosition(cue);
        Thread.Sleep(100);
        Assert.Equal(paused, player.GetPosition(cue));
        player.Resume(cue);
        Assert.True(WaitFor(() => player.GetPosition(cue) != paused));

        AudioPlayer.onAudioStopCallback += onStop;
        try
        {
            player.Stop(cue);
        }
        finally
        {
            AudioPlayer.onAudioStopCallback -= onStop;
        }
        Assert.Equal(1, stopCalls);
        Assert.Equal(1, stopped);
        Assert.False(filePlayer.Active);
        Assert.Empty(FilePlayers(player));
    }

    [Fact]
    public void AMissingFileIsReportedThroughTheErrorEvent()
    {
        var player = StartPlayer(1);
        var cue = CueOn(Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid() + ".wav"));
        var errors = new List<Norvovex.ErrorEventArgs>();
        player.Error += (s, e) => { Assert.Same(player, s); errors.Add(e); };

        player.Play(cue);

        Assert.IsType<FileNotFoundException>(errors.Single().Error);
        Assert.Equal(ErrorLevel.Warning, errors.Single().Level);
        Assert.Empty(FilePlayers(player));
    }

    [Fact]
    public void AFilePlayerPlayingAnotherFileStopsTheOneBefore()
    {
        var filePlayer = AudioManager.Instance.GetPlayer(RenderId);
        filePlayer.Loop = true;
        filePlayer.Volume = 1;
        filePlayer.Play(Wav(200));
        var output = (CSCore.SoundOut.WasapiOut)typeof(AudioFilePlayer).GetField("player", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(filePlayer);
        bool firstStopped = false;
        output.Stopped += (s, e) => firstStopped = true;

        filePlayer.Play(Wav(200));

        Assert.True(firstStopped);
        Assert.True(filePlayer.Active);
        filePlayer.Stop();
        filePlayer.Release();
    }

    [Fact]
    public void ACaptureCueStreamsTheCaptureDeviceAsALawOverRtp()
    {
        var player = StartPlayer(1);
        var language = ProjectManager.Instance.Project.Languages.Default;
        var cue = (AudioCaptureCue)Cue.Create(AudioCaptureCue.TagName);

        using (var socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            socket.Client.ReceiveTimeout = 3000;
            player.Play(cue);
            Assert.True(cue.Ready.WaitOne(0));
            var streamer = AudioManager.Instance.GetStreamer(language);
            var content = (AudioCaptureContent)cue.GetContent(language);
            Assert.Equal(new Uri("rtp://" + streamer.LocalEndPoint), content.Location);

            streamer.AddTarget((IPEndPoint)socket.Client.LocalEndPoint);
            var from = new IPEndPoint(IPAddress.Any, 0);
            var packet = socket.Receive(ref from);

            Assert.Equal(streamer.LocalEndPoint.Port, from.Port);
            Assert.Equal(0x80, packet[0] & 0xC0);
            Assert.Equal(8, packet[1] & 0x7F);
            // 20 ms of 8 kHz mono: 160 samples, one byte each; the silence decodes to the
            // smallest A-law steps.
            Assert.Equal(12 + 160, packet.Length);
            Assert.All(packet.Skip(12), b => Assert.InRange(ALaw(b), -8, 8));
        }

        player.Stop(cue);
        Assert.Null(AudioManager.Instance.GetStreamer(language));
        Assert.False(cue.Ready.WaitOne(0));
    }

    /// <summary>
    /// G.711 A-law to a 16-bit sample.
    /// </summary>
    static int ALaw(byte code)
    {
        code ^= 0x55;
        int segment = (code & 0x70) >> 4;
        int value = (code & 0x0F) << 4;
        value += segment == 0 ? 8 : 0x108;
        if (segment > 1)
            value <<= segment - 1;
        return (code & 0x80) != 0 ? value : -value;
    }

    [Fact]
    public void ALocalInputRecordsAWavOfItsFormatWhileItsCueRecords()
    {
        if (!inputsLoaded)
        {
            LocInputManager.Instance.Load();
            inputsLoaded = true;
        }
        var project = TestProject.New();
        // A name with a space, recorded at that very path.
        var file = Path.Combine(Path.GetTempPath(), "take " + Guid.NewGuid() + ".wav");
        files.Add(file);
        var cue = LocInputCue.Create(true);
        cue.Id = cue.Key = AudioLocInputProxy.ID;
        cue.DoRecording = true;
        cue.Location = new Uri(file);
        ((LocInputContent)cue.Contents.Single()).Enabled = true;

        var inputProxy = cue.GetLocInputProxy();
        inputProxy.Properties.SetInt32("sampleRate", 22050);
        inputProxy.Properties.SetInt32("bits", 24);
        inputProxy.Properties.SetInt32("channels", 2);
        inputProxy.Start();
        try
        {
            var input = inputProxy.GetLocalInput();
            var clock = System.Diagnostics.Stopwatch.StartNew();
            input.StartRecording(cue);
            Thread.Sleep(1000);
            input.StopRecording();
            clock.Stop();

            // The recording becomes an audio cue on the recorded file.
            var recording = (AudioCue)cue.RecordingCue;
            Assert.Equal(file, ((AudioContent)recording.GetContent(project.Languages.Default)).Location.LocalPath);

            using (var wav = CodecFactory.Instance.GetCodec(file))
            {
                Assert.Equal(22050, wav.WaveFormat.SampleRate);
                Assert.Equal(24, wav.WaveFormat.BitsPerSample);
                Assert.Equal(2, wav.WaveFormat.Channels);
                Assert.Equal(0, wav.Length % 6);
                Assert.InRange(wav.GetLength().TotalMilliseconds / clock.ElapsedMilliseconds, 0.5, 1.2);
            }
        }
        finally
        {
            inputProxy.Stop();
        }
    }

    [Fact]
    public void TheAudioSettingsPagesListTheStandInDevices()
    {
        StartPlayer(1);
        var output = proxy.GetPlayer().Outputs.Values.Single();
        output.Properties.SetString(AudioOutput.TagoutputDevice, string.Empty);
        using (var page = proxy.GetPlayerControl())
        {
            var outputs = Dialogs.Find<AudioOutputControl>(page);
            var boxes = outputs.Controls.OfType<ComboBox>().ToArray();
            Assert.Equal(new[] { "None", "Stand-in Speakers" }, boxes[0].Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(new[] { "None", "Stand-in Microphone" }, boxes[1].Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal("None", boxes[0].Text);

            boxes[0].SelectedIndex = 1;
            page.SaveProperties();
            Assert.Equal(RenderId, output.Properties.GetString(AudioOutput.TagoutputDevice));
        }

        var inputProxy = new AudioLocInputProxy();
        string[] listed = null;
        Dialogs.Answer(() => inputProxy.GetPropertyCollectionEditor().ShowEditor(), form =>
        {
            var devices = Dialogs.Find<ComboBox>(form);
            listed = devices.Items.Cast<object>().Select(i => i.ToString()).ToArray();
            devices.SelectedIndex = 1;
            Dialogs.Click("OK")(form);
        });
        Assert.Equal(new[] { "Default device", "Stand-in Microphone" }, listed);
        Assert.Equal(CaptureId, inputProxy.Properties.GetString("device"));
    }
}
