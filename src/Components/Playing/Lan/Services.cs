/*
 * Holds the two payload types that the LAN code serializes. Action pairs a cue with a playback
 * action, exposes the cue's media type so MessageTx can route it, and delegates serialization to
 * CueSerializer. Announcement builds the JSON discovery reply from an info object (id and
 * description), a host object (machine key, IP and port) and a comma-joined array of service JSON.
 */
namespace Norvovex.Components.Playing.Lan {

	using Norvovex.Components.Playing.Lan.Json;
	using Norvovex.Playback;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;

	internal sealed class Action {

		private readonly Cue cue;
		private readonly PlaybackAction action;
		public MediaType MediaType {
			get { return cue.MediaType; }
		}

		public Action(Cue cue, PlaybackAction action) {
			this.cue = cue;
			this.action = action;
		}

		public string Serialize() {
			return CueSerializer.Create(cue).Serialize(action);
		}
	}

	internal sealed class Announcement {

		/// <summary>
		/// The doubled braces are literal braces, and each placeholder receives an already
		/// formatted JSON fragment.
		/// </summary>
		private const string FORMAT_JSON = "{{\"info\":{0},\"host\":{1},\"services\":[{2}]}}";
		private const string FORMAT_INFO = "{{\"id\":\"{0}\",\"description\":\"{1}\"}}";
		/// <summary>
		/// The port is written without quotes, so it appears as a JSON number.
		/// </summary>
		private const string FORMAT_HOST = "{{\"key\":\"{0}\",\"ip\":\"{1}\",\"port\":{2}}}";

		private readonly string key;
		private readonly string ip;
		private readonly int port;
		private readonly List<Service> services;
		private string id;
		private string description;

		public List<Service> Services {
			get { return services; }
		}

		public string Id {
			set { id = value; }
		}

		public string Description {
			set { description = value; }
		}

		public Announcement(string ip, int port) {
			key = Norvovex.Licensing.LicenseManager.Instance.MachineKey;
			this.ip = ip;
			this.port = port;
			services = new List<Service>();
		}

		public string ToJson() {
			StringBuilder sb = new StringBuilder("");

			// An empty service list yields "services":[].
			Service r = services.FirstOrDefault();
			if (r != null) {
				sb.Append(r.ToJson());
				for (int i = 1; i < services.Count; ++i) {
					r = services[i];
					sb.Append(",");
					sb.Append(r.ToJson());
				}
			}

			// Id and Description have only setters; if they are never set, string.Format writes
			// the nulls as empty strings. Both are inserted verbatim.
			string info = string.Format(CultureInfo.InvariantCulture, FORMAT_INFO, id, description);
			string host = string.Format(CultureInfo.InvariantCulture, FORMAT_HOST, key, ip, port);

			return string.Format(CultureInfo.InvariantCulture, FORMAT_JSON, info, host, sb);
		}
	}
}
