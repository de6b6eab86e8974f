/*
 * Base for loggable commands on the current project's track. It takes the project and its track
 * once, at construction, and throws if no project is open.
 */
using Norvovex.Properties;

namespace Norvovex.Commands
{
    internal abstract class LoggableTrackCmd : LoggableCommand
    {
        protected readonly Project Project;
        protected readonly Track Track;

        protected LoggableTrackCmd(object owner) : base(owner)
        {
            this.Project = ProjectManager.Instance.Project;
            if (this.Project == null)
            {
                throw new System.NullReferenceException();
            }
            this.Track = this.Project.Track;
        }
    }
}
