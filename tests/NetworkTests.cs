using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using CSCore;
using CSCore.Codecs.WAV;
using Norvovex;
using Norvovex.Commands;
using Norvovex.Components.Devices.Remote;
using Norvovex.Components.Playing;
using Norvovex.Components.Playing.Audio;
using Norvovex.Components.Playing.Lan;
using Norvovex.Components.Playing.Mercurio;
using Norvovex.Licensing;
using Norvovex.Media;
using Norvovex.Media.Audio;
using Norvovex.Net;
using Norvovex.Playback;
using Norvovex.Properties;
using Xunit;

/// <summary>
/// The LAN player, the media server and the remote inputs, each with a peer on this machine that
/// speaks their protocol: lookups broadcast on the loopback network (the broadcast address is a
/// setting), check-ins and joins one JSON message per line over TCP, remote input messages over
/// UDP. Cues reach the LAN player behind the licence check, at Player.Play, as the playback
/// handler calls it.
/// </summary>
public class NetworkTests : IDisposable
{
    const string LoopbackBroadcast = "127.255.255.255";
    static bool mediaLoaded;

    readonly List<IDisposable> peers = new List<IDisposable>();
    readonly List<string> files = new List<string>();
    readonly string broadcastAddress;

    static NetworkTests()
    {
        // Stopping an audio cue posts to the audio relay's fixed host name: the posts go to a
        // proxy on this machine where nothing listens.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port, false);
    }

    public NetworkTests()
    {
        broadcastAddress = Settings.Default.Net_BroadcastAddress;
        Settings.Default.Net_BroadcastAddress = LoopbackBroadcast;
    }

    public void Dispose()
    {
        foreach (var peer in peers)
            peer.Dispose();
        PlaybackManager.Instance.Reset();
        ProjectManager.Instance.DisposeProject();
        Settings.Default.Net_BroadcastAddress = broadcastAddress;
        foreach (var file in files)
            File.Delete(file);
    }

    /// <summary>
    /// A new project in English and Spanish, the program's players running on it.
    /// </summary>
    static Project TwoLanguages()
    {
        if (PlayerManager.Instance.Proxies.Count == 0)
            PlayerManager.Instance.Load();
        if (RemInputManager.Instance.Proxies.Count == 0)
            RemInputManager.Instance.Load();
        var project = TestProject.New();
        project.Languages[0].Culture = new CultureInfo("en-GB");
        var es = Language.Create();
        es.Culture = new CultureInfo("es-ES");
        project.Languages.Add(es);
        return project;
    }

    static LanPlayer Lan
    {
        get { return PlayerManager.Instance.RunningPlayers.OfType<LanPlayer>().Single(); }
    }

    static Dictionary<string, object> Parse(byte[] data)
    {
        return (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(Encoding.UTF8.GetString(data));
    }

    static object Get(object json, params string[] path)
    {
        foreach (var key in path)
            json = ((Dictionary<string, object>)json)[key];
        return json;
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

    /// <summary>
    /// Sends a lookup to every listener on the lookup port and returns the announcements, as
    /// JSON, until one matches.
    /// </summary>
    Dictionary<string, object> LookUp(Func<Dictionary<string, object>, bool> match)
    {
        using (var replies = new UdpClient())
        {
            replies.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            replies.Client.Bind(new IPEndPoint(IPAddress.Any, 62319));
            replies.Client.ReceiveTimeout = 1000;
            // The lookup is sent again each second, for a listener that is still starting.
            for (int attempt = 0; ; attempt++)
            {
                using (var lookup = new UdpClient { EnableBroadcast = true })
                {
                    var data = Encoding.UTF8.GetBytes("{\"msg\":\"lookup\",\"data\":{\"device\":\"peer1\"}}");
                    lookup.Send(data, data.Length, new IPEndPoint(IPAddress.Parse(LoopbackBroadcast), 62318));
                }
                try
                {
                    while (true)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var reply = Parse(replies.Receive(ref from));
                        if ((string)reply["msg"] == "announcement" && match((Dictionary<string, object>)reply["data"]))
                            return (Dictionary<string, object>)reply["data"];
                    }
                }
                catch (SocketException) when (attempt < 5)
                {
                }
            }
        }
    }

    static ClientController Controller
    {
        get { return (ClientController)typeof(LanPlayer).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Lan); }
    }

    /// <summary>
    /// A peer connected to the LAN player's control channel, on its announced port.
    /// </summary>
    Peer Connect()
    {
        var peer = new Peer(Controller.LocalEndPoint.Port);
        peers.Add(peer);
        return peer;
    }

    /// <summary>
    /// The checked-in clients that get cues of a type.
    /// </summary>
    static IEnumerable<IPEndPoint> Clients(MediaType type)
    {
        var filter = typeof(ClientController).GetField("filter", BindingFlags.NonPublic | BindingFlags.Instance);
        return ((ClientFilter)filter.GetValue(Controller)).GetEndPoints(type);
    }

    /// <summary>
    /// A device on the control channel: one JSON message per line each way.
    /// </summary>
    sealed class Peer : IDisposable
    {
        readonly TcpClient client;
        readonly StreamReader reader;

        public Peer(int port)
        {
            client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            client.ReceiveTimeout = 5000;
            reader = new StreamReader(client.GetStream(), Encoding.UTF8);
        }

        public IPEndPoint LocalEndPoint { get { return (IPEndPoint)client.Client.LocalEndPoint; } }

        public void Send(string json)
        {
            var data = Encoding.UTF8.GetBytes(json + "\n");
            client.GetStream().Write(data, 0, data.Length);
        }

        public Dictionary<string, object> Receive()
        {
            return Parse(Encoding.UTF8.GetBytes(reader.ReadLine()));
        }

        public void Dispose()
        {
            client.Close();
        }
    }

    string Wav(string name)
    {
        var file = Path.Combine(Path.GetTempPath(), name);
        files.Add(file);
        using (var writer = new WaveWriter(file, new WaveFormat(8000, 16, 1)))
            writer.Write(new byte[1600], 0, 1600);
        return file;
    }

    static TextCue Caption(Project project, params string[] texts)
    {
        var cue = (TextCue)Cue.Create(TextCue.TagName);
        cue.CreateLine();
        for (int i = 0; i < texts.Length; i++)
            ((TextContent)cue.GetContent(project.Languages[i]))[0].Text = texts[i];
        cue.Prepare();
        return cue;
    }

    [Fact]
    public void ALookupIsAnsweredWithTheAnnouncementOfTheProjectItsHostAndServices()
    {
        var project = TwoLanguages();
        var es = project.Languages[1];
        Lan.Outputs[es].Properties.SetBoolean(LanOutput.TagEnableText, true);
        Lan.Outputs[es].Properties.SetBoolean(LanOutput.TagEnableAudio, true);

        var announcement = LookUp(a => ((ICollection)a["services"]).Count > 0);

        Assert.Equal(project.Info.Id, Get(announcement, "info", "id"));
        Assert.Equal(LicenseManager.Instance.MachineKey, Get(announcement, "host", "key"));
        Assert.Equal(NetUtils.GetLocalIPv4(), Get(announcement, "host", "ip"));
        Assert.Equal(Controller.LocalEndPoint.Port, Get(announcement, "host", "port"));
        var services = ((IEnumerable)announcement["services"]).Cast<Dictionary<string, object>>()
            .Select(s => s["language"] + "/" + s["type"]);
        Assert.Equal(new[] { "es/text", "es/audio" }, services);

        // The Mercurio player answers too, with its own control channel and outputs.
        var mercurio = PlayerManager.Instance.RunningPlayers.OfType<MercurioPlayer>().Single();
        var controller = (ClientController)typeof(MercurioPlayer).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mercurio);
        announcement = LookUp(a => (int)Get(a, "host", "port") == controller.LocalEndPoint.Port);
        Assert.Equal(project.Info.Id, Get(announcement, "info", "id"));
        Assert.Empty((ICollection)announcement["services"]);

        // Closing the project stops its control channel.
        ProjectManager.Instance.DisposeProject();
        using (var client = new TcpClient())
            Assert.Throws<SocketException>(() => client.Connect(IPAddress.Loopback, controller.LocalEndPoint.Port));
    }

    [Fact]
    public void TheMediaAnnouncementListsEachLanguagesAudioFilesAsJsonStrings()
    {
        var project = TestProject.New();
        var es = Language.Create();
        es.Culture = new CultureInfo("es-ES");
        project.Languages.Add(es);
        var cue = (AudioCue)Cue.Create(AudioCue.TagName);
        ((AudioContent)cue.GetContent(es)).Location = new Uri("/tmp/show/intro.wav");
        project.Track.Add(cue);

        var json = (object[])new JavaScriptSerializer().DeserializeObject(new MediaAnnouncement(project).ToJson());

        Assert.Empty((object[])Get(json[0], "files"));
        Assert.Equal("es", Get(json[1], "language"));
        Assert.Equal(new object[] { "/tmp/show/intro.wav" }, (object[])Get(json[1], "files"));
    }

    [Fact]
    public void ATextCheckInGetsTheCurrentCueThenEachTextCuePlayedWithItsHtml()
    {
        var project = TwoLanguages();
        var es = project.Languages[1];
        var peer = Connect();

        // The prefs repeat the language; the service's own one counts.
        peer.Send("{\"msg\":\"checkin\",\"data\":{\"type\":\"text\",\"language\":\"es\",\"prefs\":{\"textStreamEnabled\":\"true\",\"language\":\"en\"}}}");
        // Nothing plays: the current cue is the closing message, in the client's language.
        var current = peer.Receive();
        Assert.Equal("cue", current["msg"]);
        Assert.Equal("play", Get(current, "data", "action"));
        Assert.Contains("Teatro Accesible", (string)Get(current, "data", "contents", "es", "html"));

        var cue = Caption(project, "Good evening", "Buenas noches");
        Lan.Play(cue);
        var pushed = peer.Receive();
        Assert.Equal("cue", pushed["msg"]);
        Assert.Equal("play", Get(pushed, "data", "action"));
        Assert.Equal("text", Get(pushed, "data", "type"));
        var html = (string)Get(pushed, "data", "contents", "es", "html");
        Assert.Equal(((TextContent)cue.GetContent(es)).Html, html);
        Assert.Contains("Buenas noches", html);

        // The client asked for the text stream, so it also gets capture cues; not audio ones.
        Assert.Contains(peer.LocalEndPoint, Clients(MediaType.AudioCapture));
        Assert.DoesNotContain(peer.LocalEndPoint, Clients(MediaType.Audio));
    }

    [Fact]
    public void ATextCheckInWithoutTheTextStreamPrefIsAnswered()
    {
        TwoLanguages();
        var peer = Connect();

        peer.Send("{\"msg\":\"checkin\",\"data\":{\"type\":\"text\",\"language\":\"en\"}}");

        Assert.Contains("Teatro Accesible", (string)Get(peer.Receive(), "data", "contents", "en", "html"));
        Assert.DoesNotContain(peer.LocalEndPoint, Clients(MediaType.AudioCapture));
    }

    [Fact]
    public void AnAudioCheckInGetsAudioCuesWhoseUrlsTheMediaServerAnswersWithThePreparedFile()
    {
        if (!mediaLoaded)
        {
            MediaManager.Instance.Load();
            mediaLoaded = true;
        }
        var project = TwoLanguages();
        var es = project.Languages[1];
        var cue = (AudioCue)Cue.Create(AudioCue.TagName);
        var file = Wav("network-es-" + Guid.NewGuid() + ".wav");
        var content = (AudioContent)cue.GetContent(es);
        content.Location = new Uri(file);
        content.Text = "Buenas \"noches\"";
        project.Track.Add(cue);
        Assert.True(CommandManager.Instance.Do(new PrepareCmd(this)));
        var peer = Connect();

        peer.Send("{\"msg\":\"checkin\",\"data\":{\"type\":\"audio\",\"language\":\"es\"}}");
        Assert.Equal("", Get(peer.Receive(), "data", "contents", "es", "uri"));
        Lan.Play(cue);
        var pushed = peer.Receive();

        Assert.Equal("audio", Get(pushed, "data", "type"));
        Assert.Equal("False", Get(pushed, "data", "props", "loop"));
        Assert.Equal("Buenas \"noches\"", Get(pushed, "data", "contents", "es", "text"));
        var url = (string)Get(pushed, "data", "contents", "es", "uri");
        Assert.Equal(MediaManager.Instance.HttpUrl + "/es/" + Path.GetFileName(file), url);
        Assert.Equal("", Get(pushed, "data", "contents", "en", "uri"));

        // Fetched on this machine's loopback address rather than the announced one.
        using (var web = new WebClient { Proxy = null })
        {
            var local = new UriBuilder(url) { Host = "127.0.0.1" }.Uri;
            Assert.Equal(File.ReadAllBytes(file), web.DownloadData(local));
            var missing = Assert.Throws<WebException>(() => web.DownloadData(new Uri(local, "/es/none.wav")));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
        }
    }

    [Fact]
    public void AJoinAddsThePeerAsAnRtpTargetOfItsLanguageAndALeaveRemovesIt()
    {
        var project = TwoLanguages();
        var es = project.Languages[1];
        var audio = PlayerManager.Instance.RunningPlayers.OfType<AudioPlayer>().Single();
        audio.Outputs[es].Properties.SetString(AudioOutput.TagInputDevice, AudioManager.Instance.CaptureDevices.Single().DeviceID);
        var capture = (AudioCaptureCue)Cue.Create(AudioCaptureCue.TagName);
        audio.Play(capture);
        var peer = Connect();

        using (var rtp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            rtp.Client.ReceiveTimeout = 3000;
            int port = ((IPEndPoint)rtp.Client.LocalEndPoint).Port;
            peer.Send("{\"msg\":\"checkin\",\"data\":{\"type\":\"audiocapture\",\"language\":\"es\"}}");
            peer.Send("{\"msg\":\"join\",\"data\":{\"ip\":\"127.0.0.1\",\"port\":\"" + port + "\"}}");

            var from = new IPEndPoint(IPAddress.Any, 0);
            rtp.Receive(ref from);
            Assert.Equal(AudioManager.Instance.GetStreamer(es).LocalEndPoint.Port, from.Port);

            peer.Send("{\"msg\":\"leave\",\"data\":{\"ip\":\"127.0.0.1\",\"port\":\"" + port + "\"}}");
            Thread.Sleep(200);
            while (rtp.Available > 0)
                rtp.Receive(ref from);
            rtp.Client.ReceiveTimeout = 300;
            Assert.Throws<SocketException>(() => rtp.Receive(ref from));
        }
        audio.Stop(capture);
    }

    [Fact]
    public void AClientThatDisconnectsIsDropped()
    {
        TwoLanguages();
        var peer = Connect();
        peer.Send("{\"msg\":\"checkin\",\"data\":{\"type\":\"video\",\"language\":\"es\"}}");
        Assert.True(WaitFor(() => Clients(MediaType.Video).Contains(peer.LocalEndPoint)));

        peer.Dispose();

        Assert.True(WaitFor(() => !Clients(MediaType.Video).Any()));
    }

    /// <summary>
    /// A remote input of the given proxy, checked in at a server on this machine; returns the
    /// server's socket and the input's address.
    /// </summary>
    RemInput StartInput(string id, out UdpClient server, out IPEndPoint input)
    {
        server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        server.Client.ReceiveTimeout = 5000;
        peers.Add(server);
        var proxy = RemInputManager.Instance.GetProxy(id, id);
        proxy.Properties.SetString("server", "127.0.0.1:" + ((IPEndPoint)server.Client.LocalEndPoint).Port);
        proxy.Properties.SetString("inputId", "stage");
        proxy.Properties.SetString("inputKey", "k1");
        proxy.Start();
        input = new IPEndPoint(IPAddress.Any, 0);
        var checkin = Parse(server.Receive(ref input));
        Assert.Equal("checkin", checkin["msg"]);
        Assert.Equal("stage", Get(checkin, "data", "id"));
        Assert.Equal("k1", Get(checkin, "data", "key"));
        return proxy.GetRemoteInput();
    }

    static RemInputCue InputCue(Project project, string id)
    {
        var cue = (RemInputCue)Cue.Create(RemInputCue.TagName);
        cue.Id = cue.Key = id;
        ((RemInputContent)cue.GetContent(project.Languages[1])).Enabled = true;
        return cue;
    }

    [Fact]
    public void TheRemoteTextInputPlaysEachMessageAsATextCue()
    {
        var project = TwoLanguages();
        UdpClient server;
        IPEndPoint ep;
        var input = StartInput(TextRemInputProxy.ID, out server, out ep);
        input.Enable(InputCue(project, TextRemInputProxy.ID));
        // While recording, a played cue that has no place in the track is added to it.
        PlaybackManager.Instance.Record();

        var data = Encoding.UTF8.GetBytes("Good evening \r\nand welcome");
        server.Send(data, data.Length, ep);

        Assert.True(WaitFor(() => project.Track.Count == 1));
        var cue = (TextCue)project.Track.Single();
        Assert.Equal(new[] { "Good evening", "and welcome" }, ((TextContent)cue.DefaultContent).Select(l => l.Text));
        Assert.NotNull(((TextContent)cue.DefaultContent).Html);
    }

    [Fact]
    public void TheRemoteVideoInputPlaysTheReceivedAddressAsAVideoCueWhenEnabled()
    {
        var project = TwoLanguages();
        UdpClient server;
        IPEndPoint ep;
        var input = StartInput(VideoRemInputProxy.ID, out server, out ep);
        var data = Encoding.UTF8.GetBytes("http://127.0.0.1/stage.mp4");
        server.Send(data, data.Length, ep);
        var uri = typeof(VideoRemInput).GetField("uri", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.True(WaitFor(() => uri.GetValue(input) != null));
        PlaybackManager.Instance.Record();

        input.Enable(InputCue(project, VideoRemInputProxy.ID));

        var cue = (VideoCue)project.Track.Single();
        Assert.Null(((VideoContent)cue.GetContent(project.Languages[0])).Location);
        Assert.Equal(new Uri("http://127.0.0.1/stage.mp4"), ((VideoContent)cue.GetContent(project.Languages[1])).Location);
    }

    [Fact]
    public void TheSettingsPagesSetTheRemoteInputsServerAndTheLanServices()
    {
        var project = TwoLanguages();
        var proxy = RemInputManager.Instance.GetProxy(TextRemInputProxy.ID, TextRemInputProxy.ID);
        var inputEditor = proxy.GetPropertyCollectionEditor();
        Dialogs.Answer(inputEditor.ShowEditor, form =>
        {
            form.Controls.OfType<System.Windows.Forms.TextBox>().ToArray()[1].Text = "wings";
            Dialogs.Click("OK")(form);
        });
        CommandManager.Instance.Undo();
        // Shown again, the editor starts from the properties, not from its last edit.
        Dialogs.Answer(inputEditor.ShowEditor, form =>
        {
            var boxes = form.Controls.OfType<System.Windows.Forms.TextBox>().ToArray();
            Assert.NotEqual("wings", boxes[1].Text);
            boxes[0].Text = "127.0.0.1:7000";
            boxes[1].Text = "stage";
            boxes[2].Text = "k1";
            Dialogs.Click("OK")(form);
        });
        Assert.Equal("127.0.0.1:7000", proxy.Properties.GetString("server"));
        Assert.Equal("stage", proxy.Properties.GetString("inputId"));
        Assert.Equal("k1", proxy.Properties.GetString("inputKey"));

        var output = Lan.Outputs[project.Languages[1]];
        var editor = output.GetPropertiesEditor();
        var page = editor.GetControl();
        Dialogs.Find<System.Windows.Forms.CheckBox>(page, c => c.Text == "Audio capture").Checked = true;
        editor.Save();
        Assert.Equal(MediaType.AudioCapture, ((LanOutput)output).Services.Single().MediaType);
        CommandManager.Instance.Undo();
        Assert.Empty(((LanOutput)output).Services);
    }
}
