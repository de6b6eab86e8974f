/*
 * Carries the details of a change notification: an index, an item, a saved state, or a property
 * name and value. Each public constructor fills one combination and leaves the rest at defaults.
 * Empty builds a new instance on each call, with index -1 and an empty property.
 */
using System;

namespace Norvovex
{
	public class StateEventArgs: System.EventArgs
	{
		#region Fields
		private readonly int index;
		private readonly object item;
		private readonly object state;
		private readonly string property;
		private readonly object value;

		#endregion

		#region Properties
		public static StateEventArgs Empty { get { return new StateEventArgs(); } }

		public int Index { get { return this.index; } }
		
		public object Item { get { return this.item; } }
		
		public object State { get { return this.state; } }
		
		public string Property { get { return this.property; } }

		public object Value { get { return this.value; } }
		#endregion

		#region Construction
		private StateEventArgs()
		{
			this.index = -1;
			this.item = null;
			this.state = null;
			this.property = string.Empty;
			this.value = null;
		}

		/// <summary>
		/// The other fields keep their type defaults here, so Property is null rather than the
		/// empty string the other constructors set.
		/// </summary>
		public StateEventArgs(int index) { this.index = index; }
		
		public StateEventArgs(object item, int index):
			this(index)
		{
			this.item = item;
			this.state = null;
			this.property = string.Empty;
			this.value = null;
		}

		/// <summary>
		/// Index is -1 whenever a state or a property change is carried.
		/// </summary>
		public StateEventArgs(object item, object state):
			this(-1)
		{
			this.item = item;
			this.state = state;
			this.property = string.Empty;
			this.value = null;
		}
		
		public StateEventArgs(object item, string property, object value):
			this(-1)
		{
			this.item = item;
			this.state = null;
			this.property = property;
			this.value= value;
		}
		#endregion
	}
}
