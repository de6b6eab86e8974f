/*
 * Undoable command that creates a speaker and appends it to the project's speaker group. Undo
 * removes that instance and redo appends it again, through GroupCmd.
 */
namespace Norvovex.Commands
{
    class CreateSpeakerCmd : GroupCmd<Speaker>
    {
        public override string Name
        {
            get { return Properties.Resources.CmdCreateSpeaker_Name; }
        }

        public CreateSpeakerCmd(object owner)
            : base(owner, ProjectManager.Instance.Project.Speakers)
        {
        }

        public override bool DoWork()
        {
            Item = Speaker.Create();
            AddItem();
            return true;
        }
    }
}
