using Norvovex.Properties;

namespace Norvovex.Commands
{
    /// <summary>
    /// Changes an item, either to a given state or in one property, so that it can be undone.
    /// </summary>
    internal class UpdateCmd<T> : ItemCommand<T> where T : class, IStateable<T>
    {
        public override string Name
        {
            get { return Resources.CmdUpdate_Name; }
        }

        public UpdateCmd(object owner, T item, T state)
            : base(owner, item)
        {
            this.State = state;
        }

        public UpdateCmd(object owner, T item, string property, object value)
            : base(owner, item)
        {
            this.State.SetProperty(property, value);
        }

        public override bool DoWork()
        {
            this.RedoWork();
            return true;
        }
    }
}
