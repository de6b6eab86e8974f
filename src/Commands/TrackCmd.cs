/*
 * Base class for commands that work on the current project's track. It takes the project and its
 * track from ProjectManager once, in the constructor, and throws NullReferenceException if there
 * is no project.
 */
using System;
using System.Windows.Forms;
using Norvovex.Utils;
using Norvovex.View;

namespace Norvovex.Commands
{
    abstract class TrackCmd : Command
    {
        protected readonly Project Project;
        private readonly Track track;

        public Track Track
        {
            get { return track; }
        }

        protected TrackCmd(object owner)
            : base(owner)
        {
            Project = ProjectManager.Instance.Project;
            if (Project == null)
                throw new NullReferenceException();

            // The track is fixed when the command is built, so later undo and redo calls act on
            // this same track object.
            track = Project.Track;
        }
    }
}
