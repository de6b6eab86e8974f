/*
 * Undoable command that adds a new language to the project's language group and asks the track to
 * create content for it. Undo takes the content away before it removes the language.
 */
namespace Norvovex.Commands
{
    class CreateLanguageCmd : GroupCmd<Language>
    {
        public override string Name
        {
            get
            {
                return Properties.Resources.CmdCreateLanguage_Name;
            }
        }

        public CreateLanguageCmd(object owner)
            : base(owner, ProjectManager.Instance.Project.Languages)
        {
        }

        public override bool DoWork()
        {
            Item = Language.Create();
            RedoWork();
            return true;
        }

        public override void RedoWork()
        {
            base.RedoWork();
            // The base call runs first, so the language is already in the group when the track
            // creates its content. UndoWork runs the same two steps in reverse order.
            ProjectManager.Instance.Project.Track.CreateContent(Item);
        }

        public override void UndoWork()
        {
            ProjectManager.Instance.Project.Track.RemoveContent(Item);
            base.UndoWork();
        }
    }
}
