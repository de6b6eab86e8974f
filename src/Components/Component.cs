using System;

namespace Norvovex.Components
{
	/// <summary>
	/// A part that its proxy creates for a project: Init, Run, OnPostCreate, then Running; on
	/// disposal OnPreDispose, then OnDispose.
	/// </summary>
	public abstract class Component : IDisposable
	{
		protected abstract ComponentProxy Proxy { get; }

		public ComponentStatus Status
		{
			get { return this.Proxy.Component == this ? this.Proxy.Status : ComponentStatus.Disposed; }
		}

		/// <summary>
		/// True for a component of an outside assembly.
		/// </summary>
		public bool External
		{
			get { return this.Proxy.External; }
		}

		public PropertyCollection Properties
		{
			get { return this.Proxy.Properties; }
		}

		public event EventHandler<ErrorEventArgs> Error;

		internal void Init()
		{
			this.OnInit();
		}

		internal void Run()
		{
			this.OnRun();
		}

		public void Dispose()
		{
			this.OnPreDispose();
			this.OnDispose();
			GC.SuppressFinalize(this);
		}

		protected virtual void OnInit()
		{
		}

		protected virtual void OnRun()
		{
		}

		internal virtual void OnPostCreate()
		{
		}

		internal virtual void OnPreDispose()
		{
		}

		protected virtual void OnDispose()
		{
		}

		protected void OnWarning(Exception e)
		{
			this.OnError(e, ErrorLevel.Warning);
		}

		protected void OnError(Exception e, ErrorLevel level)
		{
			if (this.Error == null) return;
			this.Error(this, new ErrorEventArgs(e, level));
		}
	}
}
