/*
 * Maps client endpoints to the language and media types each asked for, so callers can list the
 * endpoints wanting a given media type and look up an endpoint's language. Add keeps the first
 * entry for an endpoint, and Remove and GetLanguage throw for endpoints not present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Norvovex.Components.Playing.Lan {

    internal class ClientFilter {
        private readonly Dictionary<IPEndPoint, FilterEntry> clients;

        public ClientFilter() {
            clients = new Dictionary<IPEndPoint,FilterEntry>();
        }

        public void Add(IPEndPoint ep, Language language, IEnumerable<MediaType> types) {
            FilterEntry entry = new FilterEntry(language, types);
            // A second Add for the same endpoint is ignored, so its language and types cannot be
            // changed without a Remove first.
            if (!clients.ContainsKey(ep)) {
                clients.Add(ep, entry);
            }
        }

        public void Remove(IPEndPoint ep) {
            if (!this.clients.ContainsKey(ep)) {
                throw new ArgumentNullException("ep");
            }
            clients.Remove(ep);
        }

        public void Clear() {
            clients.Clear();
        }

        public IEnumerable<IPEndPoint> GetEndPoints(MediaType type) {
            // Both steps materialize lists, so the returned sequence is a snapshot unaffected by
            // later Add or Remove calls.
            var list = clients.Where(c => c.Value.Types.Contains(type)).ToList();
            return list.Select(x => x.Key).ToList();
        }

        public Language GetLanguage(IPEndPoint ep) {
            if (!clients.ContainsKey(ep)) {
                throw new ArgumentNullException("ep");
            }
            return clients[ep].Language;
        }

        class FilterEntry {

            public readonly Language Language;
            public readonly List<MediaType> Types;

            public FilterEntry(Language language, IEnumerable<MediaType> types) {
                Language = language;
                // Copies the types, so later changes to the caller's collection do not alter this
                // entry.
                Types = new List<MediaType>(types);        
            }
        }
    }
}
