using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Norvovex;
using Norvovex.Components.HttpConnect;
using Norvovex.Components.Playing;
using Norvovex.Components.Playing.Video;
using Norvovex.Components.Playing.View;
using Norvovex.Components.TcpConnect;
using Xunit;

/// <summary>
/// What the display windows show goes on to the receivers the HTTP and TCP pages name, for each
/// language, here listeners on this machine. The forwarders are wired to the display windows as
/// Program.Main wires them; captions are played behind the licence check, at the player.
/// </summary>
public class ForwardingTests : IDisposable
{
    readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

    public ForwardingTests()
    {
        TestProgram.Start();
        if (PlayerManager.Instance.Proxies.Count == 0)
            PlayerManager.Instance.Load();
        // Other tests send the web requests of fixed host names to a proxy; these go straight.
        WebRequest.DefaultWebProxy = null;
        TextRegionControl.onTextContentSetCallback += HttpConnectController.OnTextSet;
        TextRegionControl.onTextContentSetCallback += TcpConnectController.OnTextSet;
        TextRegionControl.onTextContentRemovedCallback += HttpConnectController.OnTextRemoved;
    }

    public void Dispose()
    {
        TextRegionControl.onTextContentSetCallback -= HttpConnectController.OnTextSet;
        TextRegionControl.onTextContentSetCallback -= TcpConnectController.OnTextSet;
        TextRegionControl.onTextContentRemovedCallback -= HttpConnectController.OnTextRemoved;
        WebRequest.DefaultWebProxy = proxy;
        HttpConnectSettings.configurations = null;
        TcpConnectSettings.configurations = null;
        ProjectManager.Instance.DisposeProject();
    }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static T Field<T>(Control page, string name) where T : Control
    {
        return (T)page.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Waits for the task while the windows go on working.
    /// </summary>
    static T Wait<T>(Task<T> task)
    {
        for (int i = 0; i < 500 && !task.IsCompleted; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(task.IsCompleted, "nothing arrived");
        return task.Result;
    }

    /// <summary>
    /// The form fields of the next request the listener gets.
    /// </summary>
    static Task<Dictionary<string, string>> NextPost(HttpListener listener)
    {
        return Task.Run(() =>
        {
            var context = listener.GetContext();
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
                body = reader.ReadToEnd();
            context.Response.Close();
            return body.Split('&').Select(p => p.Split('='))
                .ToDictionary(p => Uri.UnescapeDataString(p[0].Replace('+', ' ')), p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
        });
    }

    [Fact]
    public void ACaptionShownIsPostedWithTheConfiguredFieldsAndSentOverTcpAndItsRemovalIsPosted()
    {
        var project = TestProject.New();
        string url = "http://127.0.0.1:" + FreePort() + "/captions/";
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();

        using (var http = new HttpConnectSettings())
        using (var tcpPage = new TcpConnectSettings())
        using (var listener = new HttpListener())
        {
            listener.Prefixes.Add(url);
            listener.Start();

            http.UpdateData();
            Field<ComboBox>(http, "languageToConfigureCombobox").SelectedIndex = 0;
            Field<CheckBox>(http, "sendTextCheckbox").Checked = true;
            Field<TextBox>(http, "textUrlTextBox").Text = url;
            Field<TextBox>(http, "textFieldsTextBox").Text = "show=Evening\r\nsubtitle={content}";

            tcpPage.UpdateData();
            Field<ComboBox>(tcpPage, "languageToConfigureCombobox").SelectedIndex = 0;
            Field<TextBox>(tcpPage, "hostTextBox").Text = "127.0.0.1";
            Field<NumericUpDown>(tcpPage, "portNumeric").Value = ((IPEndPoint)tcp.LocalEndpoint).Port;
            Field<CheckBox>(tcpPage, "sendTextCheckbox").Checked = true;

            var cue = EditingCommandsTests.Caption(project, "Hello there", "friends");
            cue.Prepare();
            PlayerManager.Instance.ShowViews();
            var player = PlayerManager.Instance.RunningPlayers.OfType<VideoPlayer>().Single();

            var post = NextPost(listener);
            // The text ends where the sender closes the connection.
            var sent = Task.Run(() =>
            {
                using (var client = tcp.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            });
            player.Play(cue);

            var fields = Wait(post);
            Assert.Equal("Evening", fields["show"]);
            Assert.StartsWith("<Paso indice=\"" + cue.Index + "\"", fields["subtitle"]);
            Assert.Contains(">Hello there</Linea>", fields["subtitle"]);
            Assert.Contains(">friends</Linea>", fields["subtitle"]);
            Assert.Equal("Hello therefriends", Wait(sent));

            post = NextPost(listener);
            player.Stop(cue);
            fields = Wait(post);
            Assert.Equal("Evening", fields["show"]);
            Assert.Equal("<Paso indice=\"" + cue.Index + "\" retardo=\"\">\r\n  <Linea personaje=\"\" color=\"\" />\r\n</Paso>", fields["subtitle"]);
        }
        tcp.Stop();
    }
}
