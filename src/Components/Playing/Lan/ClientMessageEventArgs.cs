/*
 * Hands a parsed client message, together with the endpoint it came from, to event subscribers;
 * both are stored exactly as given.
 */
using System;
using System.Net;

namespace Norvovex.Components.Playing.Lan {

    sealed class ClientMessageEventArgs : EventArgs {
        
        readonly ClientMessage message;
        readonly IPEndPoint endPoint;

        public ClientMessage Message { get { return message; } }
        public IPEndPoint EndPoint { get { return endPoint; } }

        public ClientMessageEventArgs(ClientMessage message, IPEndPoint client) {
            this.message = message;
            this.endPoint = client;
        }
    }
}
