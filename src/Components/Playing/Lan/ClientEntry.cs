/*
 * Records what one client device reported in its hello, checkin and bye messages. It keeps the
 * timestamp of each, plus the service type and language from checkin and the reason from bye. Each
 * Register method first checks the message kind, then checks that the message's device equals the
 * user given at construction, and only then overwrites the stored values, so a repeated message
 * replaces the earlier one. A timestamp of zero means that stage has not been recorded yet.
 */
using System;

namespace Norvovex.Components.Playing.Lan {

    sealed class ClientEntry {

        readonly string user;

        string srvType;
        string srvLang;
        long helloTime;
        long checkinTime;
        long byeTime;
        string byeReason;

        public string User { get { return user; } }

        public string ServiceType { get { return srvType; } }
        public string ServiceLanguage { get { return srvLang; } }

        public long HelloTime { get { return helloTime; } }
        public long CheckinTime { get { return checkinTime; } }
        /// <summary>
        /// True only for a positive timestamp, so a checkin carrying a zero or negative timestamp
        /// still reads as not done.
        /// </summary>
        public bool CheckinDone { get { return CheckinTime > 0; } }

        public long ByeTime { get { return byeTime; } }
        public bool ByeDone { get { return ByeTime > 0; } }
        public string ByeReason { get { return byeReason; } }

        public ClientEntry(string user) {
            this.user = user;
            this.srvType = string.Empty;
            this.srvLang = string.Empty;
            this.helloTime = 0;
            this.checkinTime = 0;
            this.byeTime = 0;
            this.byeReason = string.Empty;
        }

        public void RegisterHello(ClientMessage message) {

            // A wrong message kind is an ArgumentException, while a message from another device is
            // an InvalidOperationException; reading Device throws ArgumentException if the message
            // has no device key.
            if (!message.Msg.Equals(ClientMessage.MSG_HELLO)) {
                throw new ArgumentException("Invalid message type", "message");
            }

            if (!message.Device.Equals(User)) {
                throw new InvalidOperationException();
            }

            this.helloTime = message.Timestamp;
        }

        public void RegisterCheckin(ClientMessage message) {

            if (!message.Msg.Equals(ClientMessage.MSG_CHECKIN)) {
                throw new ArgumentException("Invalid message type", "message");
            }

            if(!message.Device.Equals(User)) {
                throw new InvalidOperationException();
            }

            // Timestamp must parse as a long, and the type and language keys must exist in the
            // message data, or GetString throws ArgumentException.
            this.checkinTime = message.Timestamp;
            this.srvType = message.GetString(ClientMessage.SERVICE_TYPE);
            this.srvLang = message.GetString(ClientMessage.SERVICE_LANGUAGE);
        }

        public void RegisterBye(ClientMessage message) {

            if(!message.Msg.Equals(ClientMessage.MSG_BYE)) {
                throw new ArgumentException("Invalid message type", "message");
            }

            if (!message.Device.Equals(User)) {
                throw new InvalidOperationException();
            }
                        
            byeTime = message.Timestamp;
            byeReason = message.GetString(ClientMessage.REASON);
        }
    }
}
