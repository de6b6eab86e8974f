/*
 * Undoable command that creates a style and appends it to the project's style group. GroupCmd's
 * RedoWork and UndoWork add and remove that same instance again.
 */
namespace Norvovex.Commands
{
    class CreateStyleCmd : GroupCmd<Style>
    {
        public override string Name
        {
            get
            {
                return Properties.Resources.CmdCreateStyle_Name;
            }
        }

        public CreateStyleCmd(object owner)
            : base(owner, ProjectManager.Instance.Project.Styles)
        {
        }

        public override bool DoWork()
        {
            Item = Style.Create();
            AddItem();
            return true;
        }
    }
}
