/*
 * Undoable command that creates a region and appends it to the project's region group. GroupCmd's
 * RedoWork and UndoWork add and remove that same instance again.
 */
namespace Norvovex.Commands
{
    class CreateRegionCmd : GroupCmd<Region>
    {
        public override string Name
        {
            get
            {
                return Properties.Resources.CmdCreateRegion_Name;
            }
        }

        public CreateRegionCmd(object owner)
            : base(owner, ProjectManager.Instance.Project.Regions)
        {
        }

        public override bool DoWork()
        {
            Item = Region.Create();
            AddItem();
            return true;
        }
    }
}
