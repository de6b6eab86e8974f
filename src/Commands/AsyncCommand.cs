using System.ComponentModel;

namespace Norvovex.Commands
{
    /// <summary>
    /// A command whose DoWork runs on a worker while a progress dialog is shown; DoPreWork and
    /// DoPostWork run on the UI thread before and after it.
    /// </summary>
    public abstract class AsyncCommand : Command
    {
        #region Properties

        public abstract string Message { get; }

        public override bool IsAsync
        {
            get { return true; }
        }

        /// <summary>
        /// Whether DoWork did its work; true until DoWork says otherwise.
        /// </summary>
        public bool Succesful { get; protected internal set; }

        #endregion

        #region Constructors

        protected AsyncCommand(object owner)
            : base(owner)
        {
            this.Succesful = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// False stops the command before DoWork.
        /// </summary>
        public virtual bool DoPreWork()
        {
            return true;
        }

        /// <summary>
        /// Runs after DoWork whether or not it succeeded.
        /// </summary>
        public virtual void DoPostWork()
        {
        }

        public virtual BackgroundWorker GetWorker()
        {
            return new BackgroundWorker();
        }

        #endregion
    }
}
