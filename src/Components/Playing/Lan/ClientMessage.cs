/*
 * Parses a client datagram as UTF-8 text with regular expressions rather than a JSON parser. It
 * extracts the "msg" word, the body of the "data" object, every quoted "key":"value" pair in that
 * body, and the pairs of a nested "prefs" object. Deserialize returns null when msg or data is
 * missing. The typed getters read the data dictionary, throw when a key is absent, and convert
 * with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Norvovex.Components.Playing.Lan {

    sealed class ClientMessage {

        public const string MSG_HELLO = "hello";
        public const string MSG_CHECKIN = "checkin";
        public const string MSG_BYE = "bye";
        public const string MSG_LOOKUP = "lookup";
        public const string MSG_JOIN = "join";
        public const string MSG_LEAVE = "leave";

        public const string SERVICE_LANGUAGE = "language";
        public const string SERVICE_TYPE = "type";

        public const string REASON = "reason";

        const string TIMESTAMP = "timestamp";
        const string DEVICE = "device";

        readonly Dictionary<string, string> data;
        readonly Dictionary<string, string> prefs; 

        string msg;

        public string Msg { get { return this.msg; } }
        public long Timestamp { get { return this.GetLong(TIMESTAMP); } }
        public string Device { get { return this.GetString(DEVICE); } }

        ClientMessage(string msg) {
            this.msg = msg;
            this.data = new Dictionary<string, string>();
            this.prefs = new Dictionary<string, string>();
        }

        public static ClientMessage Deserialize(byte[] bytes) {
            
            string json = Encoding.UTF8.GetString(bytes);

            // The message name must be made of word characters, and whitespace is allowed after
            // the colon.
            Regex msgRegex = new Regex("\"msg\":[\\s]*\"(?<MSG>\\w+)\"");
            Match msgMatch = msgRegex.Match(json);
            if (!msgMatch.Success) {
                return null;
            }

            ClientMessage message = new ClientMessage(msgMatch.Groups["MSG"].Value);

            // ".+" is greedy and does not cross newlines, so DATA runs from the first brace after
            // "data": to the last closing brace on that line; for
            // {"msg":"hello","data":{"device":"a","timestamp":"5"}} DATA is
            // "device":"a","timestamp":"5", and data split over several lines does not match.
            Regex dataRegex = new Regex("\"data\":[\\s]*{(?<DATA>.+)}");
            Match dataMatch = dataRegex.Match(json);

            if (!dataMatch.Success) {
                return null;
            }
            
            Group data = dataMatch.Groups["DATA"];

            // The same pattern is used for "data" and for "prefs". Keys inside "prefs" also match
            // here and end up in data as well. A key that repeats keeps its first value in data
            // and its last in prefs.
            var re = new Regex("\"(?<PROP>\\w+)\":[\\s]*\"(?<VALUE>[^\"]*)\"");
            // Only quoted values are captured, so an unquoted number such as "timestamp":5 never
            // reaches data and later reads of it throw.
            foreach (Match m in re.Matches(data.Value)) {
                string prop = m.Groups["PROP"].Value;
                string value = m.Groups["VALUE"].Value;
                if (!message.data.ContainsKey(prop)) {
                    message.data.Add(prop, value);
                }
            }
            
            // [^}]+ stops at the first closing brace, so prefs must be a flat object; without one
            // the message is returned with no prefs.
            Regex prefsRegex = new Regex("\"prefs\":[\\s]*{(?<PREFS>[^}]+)}");
            Match prefsMatch = prefsRegex.Match(data.Value);
           
            if (!prefsMatch.Success) {
                return message;
            }            

            Group prefs = prefsMatch.Groups["PREFS"];

            foreach (Match m in re.Matches(prefs.Value)) {
                string prop = m.Groups["PROP"].Value;
                string value = m.Groups["VALUE"].Value;
                message.prefs[prop] = value;
            }

            return message;
        }

        /// <summary>
        /// Null for a pref the client did not send.
        /// </summary>
        public string GetUserPref(string pref) {
            return prefs.ContainsKey(pref) ? prefs[pref] : null;
        }

        public string GetString(string prop) {
            if (!this.data.ContainsKey(prop)) {
                throw new ArgumentException("Property does not exist", "prop");
            }
            return this.data[prop];
        }

        public int GetInt(string prop) {
            // Convert throws FormatException for text that is not a number and OverflowException
            // for values outside the int range.
            return Convert.ToInt32(this.GetString(prop), CultureInfo.InvariantCulture);
        }

        public long GetLong(string prop) {
            return Convert.ToInt64(this.GetString(prop), CultureInfo.InvariantCulture);
        }

        public double GetDouble(string prop) {
            return Convert.ToDouble(this.GetString(prop), CultureInfo.InvariantCulture);
        }
    }
}
