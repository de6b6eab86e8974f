/*
 * Base for commands that add or remove one item of a project group. Subclasses set Item in DoWork.
 * RedoWork appends Item and UndoWork removes it as an object, not by position. Every add or remove
 * then refreshes the previews of all cues in the project track.
 */
using System;

namespace Norvovex.Commands
{
    internal abstract class GroupCmd<T> : LoggableCommand where T : Groupable
    {
        protected readonly Group<T> Instance;
        /// <summary>
        /// This must be set before the AddItem or RemoveItem overloads without an index are called,
        /// because they act on this field.
        /// </summary>
        protected T Item;

        protected GroupCmd(object owner, Group<T> instance)
            : base(owner)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }
            this.Instance = instance;
        }

        public override void RedoWork()
        {
            AddItem();
        }

        public override void UndoWork()
        {
            RemoveItem();
        }

        protected void AddItem(int index)
        {
            Instance.Insert(index, Item);
            Refresh();
        }

        protected void AddItem()
        {
            Instance.Add(Item);
            Refresh();
        }

        protected void RemoveItem(int index)
        {
            Instance.RemoveAt(index);
            Refresh();
        }

        protected void RemoveItem()
        {
            Instance.Remove(Item);
            Refresh();
        }

        private void Refresh()
        {
            // The whole track is walked because the command does not know which cues show the
            // group item.
            foreach (Cue c in ProjectManager.Instance.Project.Track)
            {
                c.RefreshPreviews();
            }
        }
    }
}
