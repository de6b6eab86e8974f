using System;

namespace Norvovex
{
	/// <summary>
	/// Base of the program's managers: settings, loading, disposal, and errors raised to whoever
	/// listens to Error.
	/// </summary>
	public abstract class Manager : IDisposable
	{
		bool disposed;

		protected Manager()
		{
		}

		protected abstract string Name { get; }

		public event EventHandler<ErrorEventArgs> Error;

		/// <summary>
		/// Reads the settings, then loads.
		/// </summary>
		public void Load()
		{
			this.OnReadSettings();
			this.OnLoad();
		}
		public void ReadSettings()
		{
			this.OnReadSettings();
		}
		public void WriteSettings()
		{
			this.OnWriteSettings();
		}
		public void Dispose()
		{
			if (this.disposed) return;
			this.disposed = true;
			this.OnDispose(true);
			GC.SuppressFinalize(this);
		}

		protected abstract void OnReadSettings();
		protected abstract void OnWriteSettings();
		protected abstract void OnLoad();
		protected abstract void OnDispose(bool disposing);

		protected void OnError(Exception e)
		{
			if (this.Error == null) return;
			this.Error(this, new ErrorEventArgs(e, ErrorLevel.Error));
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
