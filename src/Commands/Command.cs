/*
 * Defines the base of every command: each one carries a non-null owner, a display name and a
 * DoWork that reports success. By default a command runs synchronously and counts as modifying.
 * LoggableCommand adds undo and redo hooks on top of that.
 */
using System;

namespace Norvovex.Commands
{
    public abstract class LoggableCommand : Command
    {
        #region Methods

        public abstract void UndoWork();

        public abstract void RedoWork();

        #endregion

        #region Constructors

        protected LoggableCommand(object owner)
            : base(owner)
        {
        }

        #endregion
    }

    public abstract class Command
    {
        #region Fields

        private readonly object owner;

        #endregion

        #region Properties

        public abstract string Name { get; }

        public abstract bool DoWork();

        public virtual bool IsAsync
        {
            get { return false; }
        }

        public virtual bool Modify
        {
            get { return true; }
        }

        public object Owner
        {
            get
            {
                return this.owner;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Rejects a null owner with ArgumentNullException, so Owner is never null after
        /// construction.
        /// </summary>
        protected Command(object owner)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            this.owner = owner;
        }

        #endregion
    }
}
