using System;
using System.Collections.Generic;
using System.Linq;
using Norvovex.View;

namespace Norvovex.Commands
{
    /// <summary>
    /// Runs every command of the program and keeps the undo and redo stacks, which all windows
    /// share.
    /// </summary>
    public sealed class CommandManager
    {
        #region Fields

        private static readonly CommandManager instance = new CommandManager();

        private readonly LinkedList<LoggableCommand> undo;
        private readonly Stack<LoggableCommand> redo;

        #endregion

        #region Properties

        public static CommandManager Instance
        {
            get { return instance; }
        }

        public LoggableCommand LastCommand
        {
            get { return this.undo.Count == 0 ? null : this.undo.Last.Value; }
        }

        public LoggableCommand NextCommand
        {
            get { return this.redo.Count == 0 ? null : this.redo.Peek(); }
        }

        #endregion

        #region Constructors

        private CommandManager()
        {
            this.undo = new LinkedList<LoggableCommand>();
            this.redo = new Stack<LoggableCommand>();

            // A new or closed project starts with empty stacks.
            ProjectManager.Instance.ProjectLoaded += (s, e) => this.Clear();
            ProjectManager.Instance.ProjectDiposed += (s, e) => this.Clear();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the command and returns whether it did its work; an asynchronous command returns
        /// only once it has finished.
        /// </summary>
        public bool Do(Command cmd)
        {
            if (cmd == null)
                throw new ArgumentNullException("cmd");

            bool done = cmd.IsAsync ? this.DoAsync((AsyncCommand)cmd) : cmd.DoWork();
            if (!done)
                return false;

            var loggable = cmd as LoggableCommand;
            if (loggable != null)
            {
                this.undo.AddLast(loggable);
                while (this.undo.Count > Properties.Settings.Default.Command_Capacity)
                    this.undo.RemoveFirst();
                this.redo.Clear();
            }

            if (cmd.Modify && ProjectManager.Instance.Project != null)
                ProjectManager.Instance.Modified = true;

            return true;
        }

        public void Undo()
        {
            if (this.undo.Count == 0)
                return;

            var cmd = this.undo.Last.Value;
            this.undo.RemoveLast();
            cmd.UndoWork();
            this.redo.Push(cmd);
            this.SetModified(cmd);
        }

        public void Redo()
        {
            if (this.redo.Count == 0)
                return;

            var cmd = this.redo.Pop();
            cmd.RedoWork();
            this.undo.AddLast(cmd);
            this.SetModified(cmd);
        }

        private bool DoAsync(AsyncCommand cmd)
        {
            if (!cmd.DoPreWork())
                return false;

            var worker = cmd.GetWorker();
            worker.DoWork += (s, e) =>
            {
                if (!cmd.DoWork())
                    cmd.Succesful = false;
                e.Cancel = worker.CancellationPending;
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null || e.Cancelled)
                    cmd.Succesful = false;
            };

            using (var form = new TaskForm(worker, null) { Text = cmd.Message })
                form.ShowDialog();

            cmd.DoPostWork();
            return cmd.Succesful;
        }

        private void SetModified(Command cmd)
        {
            if (cmd.Modify && ProjectManager.Instance.Project != null)
                ProjectManager.Instance.Modified = true;
        }

        private void Clear()
        {
            this.undo.Clear();
            this.redo.Clear();
        }

        #endregion
    }
}
