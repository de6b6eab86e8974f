/*
 * Runs a unicast server through which playback clients register, ask to receive RTP audio and
 * receive cue actions. A "checkin" records the client's endpoint, language and media types in the
 * shared ClientFilter, then replies with the cue now playing for each requested type, or with a
 * placeholder cue. "join" and "leave" add the client to, or remove it from, the audio streamer for
 * its recorded language. Any other message is raised as NewMessage. Send queues an Action on
 * MessageTx, whose task sends it to every endpoint the filter holds for that action's media type.
 * A disconnect removes the client from the filter.
 */
namespace Norvovex.Components.Playing.Lan {
	using Norvovex.Net;
	using Norvovex.Net.Unicast;
	using Norvovex.Playback;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Net;
	using System.Text;

	internal class ClientController {

		private readonly UcastServer server;
		private readonly int ucastPort;
		private readonly ClientFilter filter;
		private readonly MessageTx msgTx;

		public IPEndPoint LocalEndPoint {
			// The local IPv4 address is looked up again on each read, while the port stays fixed
			// from construction.
			get { return new IPEndPoint(IPAddress.Parse(NetUtils.GetLocalIPv4()), ucastPort); }
		}

		public event EventHandler<ClientMessageEventArgs> NewMessage;

		public ClientController() {
			server = new UcastServer();
			ucastPort = NetUtils.GetFreePort();
			filter = new ClientFilter();
			msgTx = new MessageTx(server, filter);
		}

		public void Run() {
			server.StartListen(ucastPort);
			server.ClientConnected += ClientConnected;
			server.ClientDisconnected += ClientDisconnected;
			server.MsgReceived += MsgReceived;
			msgTx.Run(true);
		}

		public void Cancel() {
			msgTx.Cancel();
			server.MsgReceived -= MsgReceived;
			server.ClientConnected -= ClientConnected;
			server.ClientDisconnected -= ClientDisconnected;
			server.Close();
		}

		/// <summary>
		/// Only enqueues the action, and MessageTx sends it later on its own task.
		/// </summary>
		public void Send(Action action) {
			msgTx.Send(action);
		}

		private void ProcessMessage(ClientMessage message, IPEndPoint ep) {
			switch (message.Msg) {
				case "checkin":
					Checkin(message, ep);
					break;
				case "join":
				case "leave":
					ManageRtpConnection(message, ep);
					break;
				default:
					OnMessageReceived(message, ep);
					break;
			}
		}

		/// <summary>
		/// Returns the requested type, plus AudioCapture when that type is text and the client's
		/// textStreamEnabled preference converts to true. Type "text" with preference "true" gives
		/// [Text, AudioCapture], and an unrecognised type gives [Unknown].
		/// </summary>
		private static IEnumerable<MediaType> GetMediatypes(ClientMessage message) {
			MediaType mt = String2MediaType(message.GetString("type"));
			List<MediaType> list = new List<MediaType>() { mt };
			
			if (mt == MediaType.Text && Convert.ToBoolean(message.GetUserPref("textStreamEnabled")))
				list.Add(MediaType.AudioCapture);

			return list;
		}

		private static MediaType String2MediaType(string s) {
			// Matching ignores case, so "Audio" and "AUDIO" both give MediaType.Audio.
			switch (s.ToLowerInvariant()) {
				case "text":
					return MediaType.Text;
				case "audio":
					return MediaType.Audio;
				case "audiocapture":
					return MediaType.AudioCapture;
				case "video":
					return MediaType.Video;
				case "videocapture":
					return MediaType.VideoCapture;
				default:
					return MediaType.Unknown;
			}
		}

		private void Checkin(ClientMessage message, IPEndPoint ep) {
			// 1. Update device
			IEnumerable<MediaType> mt = GetMediatypes(message);
            string languageCode = message.GetString("language");
			// The language is matched on its two-letter ISO code; when no project language
			// matches, null is what gets stored in the filter.
			Language language = ProjectManager.Instance.Project.Languages.FirstOrDefault(l => l.Culture.TwoLetterISOLanguageName.Equals(languageCode));
			filter.Add(ep, language, mt);

			// 2. Send query
			SendEcho(message, ep);
		}

		private void SendEcho(ClientMessage message, IPEndPoint ep) {
			ReadOnlyCollection<PlaybackHandler> handlers = PlaybackManager.Instance.Handlers;

			// 1. Get media types and preferences
			IEnumerable<MediaType> mediatypes = GetMediatypes(message);
			string language = message.GetString("language");

			foreach (MediaType type in mediatypes) {
				// 2. Get appropriate playbackhandler
				PlaybackHandler handler = handlers.FirstOrDefault(h => h.Cue.MediaType == type);
				if (handler == null) {
					// 2.1 Check if we need to send a dummy message
					if (type == MediaType.Text || type == MediaType.Audio) {
						// The lowercased enum name ("text" or "audio") is the key DummyCreator's
						// dictionaries expect.
						ServerMessage dummyMessage = new DummyCreator().Create(type.ToString().ToLowerInvariant(), language);
						if (dummyMessage != null)
							server.SendMessage(dummyMessage.Serialize(), ep);
					}

					continue;
				}

				// 2.2 Append current cue to that client
				Action action = new Action(handler.Cue, PlaybackAction.Play);
				ServerMessage msg = new ServerMessage("cue", action.Serialize());
				server.SendMessage(msg.Serialize(), ep);
			}
		}

		private void ManageRtpConnection(ClientMessage message, IPEndPoint ep) {
            // 1. Get ip of a given client
            string ip = message.GetString("ip");
            string port = message.GetString("port");
            IPAddress address = IPAddress.Parse(ip);
            // As in AudioStreamer, the target must be the sender's own address, or the request is
            // ignored.
            if (ep == null || !address.Equals(ep.Address))
                return;
            IPEndPoint target = new IPEndPoint(address, Convert.ToInt32(port));

            // 2. Get language of that client
            Language language = filter.GetLanguage(ep);

            // 3. Return an existing streamer for that language
            var streamer = Norvovex.Media.Audio.AudioManager.Instance.GetStreamer(language);
            // If no streamer exists for that language, join and leave both do nothing.
            if (streamer == null)
                return;

			if (message.Msg == "join") {
                // 4. Handle Join/Leave messages
                streamer.AddTarget(target);
			} else {
                streamer.RemoveTarget(target);
            }
		}

		private void OnMessageReceived(ClientMessage message, IPEndPoint ep) {
			// A message that no handler is subscribed to is dropped.
			if (NewMessage == null)
				return;

			ClientMessageEventArgs args = new ClientMessageEventArgs(message, ep);
			NewMessage(this, args);
		}

		private void ClientConnected(object s, NetEventArgs e)
        {
        }

		private void ClientDisconnected(object s, NetEventArgs e) {
			// Removing the client stops MessageTx from addressing it.
			filter.Remove(e.RemoteEndPoint);
		}

		private void MsgReceived(object s, NetEventArgs e) {
			ClientMessage message = ClientMessage.Deserialize(e.Data);
			if (message == null)
				return;

			ProcessMessage(message, e.RemoteEndPoint);
		}

		private class MessageTx : Task<Action> {
			private readonly UcastServer server;
			private readonly ClientFilter filter;

			public MessageTx(UcastServer server, ClientFilter filter) {
				this.server = server;
				this.filter = filter;
			}

			/// <summary>
			/// Null items are skipped. Each action is serialized once and the same bytes go to
			/// every endpoint registered for its media type.
			/// </summary>
			protected override void OnDoWork(Action item) {
				if (item == null)
					return;

				string json = item.Serialize();
				ServerMessage message = new ServerMessage("cue", json);
				byte[] data = message.Serialize();

				foreach (IPEndPoint ep in filter.GetEndPoints(item.MediaType)) {
					server.SendMessage(data, ep);
				}
			}

			public void Send(Action message) {
				Input.Enqueue(message);
			}
		}

		private class DummyCreator {

			/// <summary>
			/// JSON template with doubled braces as literal braces: {0} is the type, {1} the body
			/// of props, {2} the language used as the key in contents, and {3} that language's
			/// content object.
			/// </summary>
			private const string FMT = @"{{""action"":""play"",""type"":""{0}"",""props"":{{{1}}},""contents"":{{""{2}"":{3}}}}}";
			/// <summary>
			/// The quotes inside are already escaped, so the value can sit inside a JSON string.
			/// </summary>
			private const string TEXTMSG = "<p style=\\\"text-align: center;\\\"><span style=\\\"font-style:normal; font-weight:normal; font-size:14px; font-family:Arial; color:rgb(255,255,255);\\\">Gracias por utilizar la aplicación <br></span><span style=\\\"font-style:normal; font-weight:normal; font-size:14px; font-family:Arial; color:rgb(255,255,255);\\\"> de Teatro Accesible.<br></span></p>";
			private const string AUDIOMSG = "Gracias por utilizar la aplicación de Teatro Accesible.";
			
            private readonly Dictionary<string, string> props;
			private readonly Dictionary<string, string> formats;
			private readonly Dictionary<string, string> messages;

			public DummyCreator() {
				props = new Dictionary<string, string>() {
					{ "text", string.Empty },
					{ "audio", @"""loop"":""False"",""level"":""0"",""speed"":""1""" }
				};

				formats = new Dictionary<string, string>() {
					{ "text", @"{{""html"":""{0}""}}" },
					{ "audio", @"{{""uri"":"""",""text"":""{0}""}}" }
				};

				messages = new Dictionary<string, string>() {
					{ "text", TEXTMSG },
					{ "audio", AUDIOMSG }
				};
			}

			/// <summary>
			/// For type "audio" and language "es", msgFmt becomes
			/// {"uri":"","text":"&lt;AUDIOMSG&gt;"} and is placed under contents.es with the audio
			/// props. A type with no dictionary entry throws KeyNotFoundException, which is caught,
			/// and null is returned.
			/// </summary>
			public ServerMessage Create(string type, string language) {
				try {
					string p = props[type];
					string fmt = formats[type];
					string msg = messages[type];
					string msgFmt = string.Format(fmt, msg);
					string message = string.Format(FMT, type, p, language, msgFmt);

					return new ServerMessage("cue", message);
				} catch (Exception) {
					return null;
				}
			}
		}
	}
}
