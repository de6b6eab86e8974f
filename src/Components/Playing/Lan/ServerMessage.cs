/*
 * Builds outgoing server messages as {"msg":...,"data":...} text and encodes them as UTF-8 bytes.
 */
using System.Globalization;
using System.Text;

namespace Norvovex.Components.Playing.Lan {
    sealed class ServerMessage {

        /// <summary>
        /// data is inserted as raw JSON and msg is quoted, with neither escaped; msg "announcement"
        /// with data {"id":"x"} becomes {"msg":"announcement","data":{"id":"x"}}.
        /// </summary>
        const string FORMAT = "{{\"msg\":\"{0}\",\"data\":{1}}}";

        public const string MSG_ANNOUNCEMNET = "announcement";
        public const string MSG_CUE = "cue";
        public const string MSG_BEGIN = "begin";
        public const string MSG_MEDIA = "media";

        readonly string msg;
        readonly string data;

        public string Msg { get { return msg; } }
        public string Data { get { return data; } }

        public ServerMessage(string msg, string data) {
            this.msg = msg;
            this.data = data;
        }

        public byte[] Serialize() {
            string text = string.Format(CultureInfo.InvariantCulture, FORMAT, msg, data);
            return Encoding.UTF8.GetBytes(text);
        }
    }
}
