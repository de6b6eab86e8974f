/*
 * Keeps a string-to-string table of settings plus a Key value on top of the Groupable base. Typed
 * setters and getters convert through Convert to and from the stored strings. Reading State copies
 * the whole collection into a fresh snapshot, and assigning State writes a snapshot back. This
 * lets an editor change a copy and commit it later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Norvovex
{
	public sealed class PropertyCollection: Groupable
	{
		#region Constants
		internal const string TagXml = "Properties";
		internal const string TagEntries = "Entries";
		internal const string TagEntry = "Entry";
		internal const string TagEntrykey = "key";
		internal const string TagEntryvalue = "value";
		
		/// <summary>
		/// SetProperty and GetProperty match this name case-insensitively and route it to Key
		/// instead of the base properties.
		/// </summary>
		public const string TagKey = "key";
		#endregion

		#region Fields
		private readonly Dictionary<string, string> entries;
		#endregion

		#region Properties
		/// <summary>
		/// Assigning anything other than a PropertyCollection throws InvalidCastException.
		/// </summary>
		public override Groupable State
		{
			get
			{
				PropertyCollection state = new PropertyCollection();
				return this.WriteState(state);
			}
			set
			{
				PropertyCollection state = value as PropertyCollection;
				if (state == null) { throw new InvalidCastException(); }
				this.ReadState(state);
			}
		}
		
		public string Key { get; internal set; }
		
		internal ICollection<string> Keys { get { return this.entries.Keys; } }
		#endregion

		#region Construction
		private PropertyCollection(): base(new ValidatorImpl())
		{
			this.Key = string.Empty;
			this.entries = new Dictionary<string, string>();
		}

		internal PropertyCollection(string id, IDictionary<string, string> defopts): base (new ValidatorImpl())
		{
			// An empty id also throws ArgumentNullException. Entries start as a copy of defopts,
			// so later edits don't reach the caller's dictionary.
			if (string.IsNullOrEmpty(id)) { throw new ArgumentNullException(TagId); }
			this.Id = id;
			this.Key = string.Empty;
			this.entries = new Dictionary<string, string>(defopts);
		}
		#endregion

		#region Methods
		[SuppressMessage( "Microsoft.Security", "CA2100:ReviewSqlQueriesForSecurityVulnerabilities")]
		internal static PropertyCollection Create() { return new PropertyCollection(); }
		#endregion

		#region Overrides
		public override void SetProperty(string name, object value)
		{
			if (string.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }
			if (value == null) { throw new ArgumentNullException(TagEntryvalue); }
			string loname = name.ToLowerInvariant();
			// "Key", "KEY" and "key" all set Key, stored as value.ToString(); any other name goes
			// to the base.
			if (loname == TagKey) { this.Key = value.ToString(); return; }
			base.SetProperty(name, value);	
		}
		
		public override object GetProperty(string name)
		{
			if (string.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }
			string loname = name.ToLowerInvariant();
			if (loname == TagKey) { return this.Key; }
			return base.GetProperty(name);
		}
		#endregion

		#region Methods
		public PropertyCollection Clone()
		{
			// The constructor copies the entries and empties Key, so Key is assigned afterwards
			// and the clone's table is independent.
			return new PropertyCollection(this.Id, this.entries){ Key = this.Key };
		}
		
		public void Append(Dictionary<string, string> props)
		{
			foreach(KeyValuePair<string, string> kvp in props)
			{
				this.SetString(kvp.Key, kvp.Value);
			}
		}
		
		/// <summary>
		/// Adds a new key or overwrites an existing one; setting "size" twice keeps only the second
		/// value.
		/// </summary>
		public void SetString(string key, string value)
		{
			if(!this.entries.ContainsKey(key)) { this.entries.Add(key, value); }
			this.entries[key] = value;
		}
		
		/// <summary>
		/// A key never set throws KeyNotFoundException, and the typed getters do the same before
		/// converting.
		/// </summary>
		public string GetString(string key)
		{
			return this.entries[key];
		}
		
		public void SetBoolean(string key, bool value)
		{
			string str = Convert.ToString(value);
			this.SetString(key, str);
		}
		
		public bool GetBoolean(string key)
		{
			return Convert.ToBoolean(this.entries[key]);
		}
		
		public void SetInt32(string key, int value)
		{
			string str = Convert.ToString(value);
			this.SetString(key, str);
		}
		
		public int GetInt32(string key)
		{
			return Convert.ToInt32(this.entries[key]);
		}

		public void SetDouble(string key, double value)
		{
			// Convert uses the current thread culture both ways. 1.5 becomes "1.5" under the
			// invariant culture but "1,5" under a comma-decimal culture, so a value must be read
			// back under a culture that parses it.
			string str = Convert.ToString(value);
			this.SetString(key, str);
		}
		
		public double GetDouble(string key)
		{
			return Convert.ToDouble(this.entries[key]);
		}
		public void SetSingle(string key, float value)
		{
			string str = Convert.ToString(value);
			this.SetString(key, str);
		}
		
		public float GetSingle(string key)
		{
			return Convert.ToSingle(this.entries[key]);
		}
		
		private void ReadState(PropertyCollection state)
		{
			this.Key = state.Key;
			// The keys are copied to a list first because entries is written inside the loop. A
			// key the snapshot lacks throws KeyNotFoundException, and keys found only in the
			// snapshot are ignored.
			foreach(string key in new List<string>(this.entries.Keys))
			{
				string value = state.entries[key];
				this.entries[key] = value;
			}
			base.ReadState(state);
		}
		
		private PropertyCollection WriteState(PropertyCollection state)
		{
			// The base fills the Groupable part first. The table is then cleared and refilled, so
			// the snapshot matches this collection exactly.
			state = base.WriteState(state) as PropertyCollection;
			if(state == null) { return null; }
			state.Key = this.Key;
			state.entries.Clear();
			foreach(KeyValuePair<string, string> kvp in this.entries)
			{
				state.entries.Add(kvp.Key, kvp.Value);
			}
			return state;
		}
		#endregion

		#region Inner Types
		private class ValidatorImpl: GroupableValidator {}
		#endregion
	}
}
