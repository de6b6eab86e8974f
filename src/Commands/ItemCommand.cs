/*
 * Base for commands that change one item by swapping its state. The constructor stores the item's
 * State, and subclasses change that stored value in DoWork. Each undo or redo swaps the stored
 * value with the item's current state, so the two values take turns. After each swap, previews are
 * refreshed for every track cue if the item is groupable, or only for the item if it is a cue.
 */
using System;


namespace Norvovex.Commands
{
    internal abstract class ItemCommand<T> : LoggableCommand where T : class, IStateable<T>
    {
        private readonly T item;
        protected T State;

        protected ItemCommand(object owner, T item)
            : base(owner)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            this.item = item;
            this.State = this.item.State;
        }

        /// <summary>
        /// Undo and redo are the same swap, so they have to alternate strictly to keep the item in
        /// the expected state.
        /// </summary>
        public override void UndoWork()
        {
            Swap();
        }

        public override void RedoWork()
        {
            Swap();
        }

        private void Swap()
        {
            T tmp = item.State;
            item.State = State;
            State = tmp;
            Refresh();
        }

        private void Refresh()
        {
            if (item is Groupable)
            {
                foreach (Cue c in ProjectManager.Instance.Project.Track)
                {
                    c.RefreshPreviews();
                }
            }
            else if (item is Cue)
            {
                (item as Cue).RefreshPreviews();
            }
        }
    }
}
