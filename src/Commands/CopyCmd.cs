/*
 * Puts a sorted list of item indexes onto the clipboard shared through ProjectManager. Modify is
 * false, and the command defines no undo step of its own.
 */
using System.Collections.Generic;
using Norvovex.Properties;
namespace Norvovex.Commands
{
    internal class CopyCmd : TrackCmd
    {
        #region Fields (2)

        private readonly Clipboard clipboard;
        private readonly List<int> indexes;

        #endregion Fields

        #region Properties (2)

        // ReSharper [InheritdocConsiderUsage]
        public override bool Modify
        {
            get { return false; }
        }

        // ReSharper [InheritdocConsiderUsage]
        public override string Name
        {
            get { return Resources.CmdCopy_Name; }
        }

        #endregion Properties

        #region Constructors (1)

        public CopyCmd(object owner, List<int> indexes)
            : base(owner)
        {
            // The shared clipboard is fetched once, when the command is built.
            clipboard = ProjectManager.Instance.Clipboard;
            this.indexes = indexes;
            // Sorts the caller's own list in place, so the caller also sees the new order; for
            // example, [5, 2, 3] becomes [2, 3, 5] before SetContent receives it.
            this.indexes.Sort();
        }

        #endregion Constructors

        #region Methods (1)

        // Public Methods (1)

        // ReSharper [InheritdocConsiderUsage]
        public override bool DoWork()
        {
            clipboard.SetContent(indexes);
            return true;
        }

        #endregion Methods
    }
}
