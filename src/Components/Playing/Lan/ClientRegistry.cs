/*
 * Keeps one entry per user name, creating it on the first lookup, and counts all entries and those
 * whose check-in is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvovex.Components.Playing.Lan
{
    public sealed class ClientRegistry
    {
        public int TotalEntries
        {
            get { return entries.Count; }
        }

        public int CheckedEntries
        {
            // The count is recomputed by scanning every entry on each read.
            get { return entries.Count(e => e.CheckinDone); }
        }

        readonly List<ClientEntry> entries;

        public ClientRegistry()
        {
            this.entries = new List<ClientEntry>();
        }

        internal ClientEntry GetEntry(string user)
        {
            // A lookup by an unknown user adds an entry, so repeated lookups never create
            // duplicates for the same name.
            ClientEntry entry = entries.FirstOrDefault(e => e.User.Equals(user));
            if (entry != null)
                return entry;

            entry = new ClientEntry(user);
            entries.Add(entry);
            return entry;
        }
    }
}
