/*
 * Assigns a region the user picks to every text cue whose first line is a sound line, and trims
 * each of those cues down to that first line. DoWork asks for the region, collects the matching
 * cues, clones each one before changing anything, and then applies the change through RedoWork.
 * UndoWork gives each cue back its region and state from its clone, matching cue and clone by
 * position in the two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Norvovex.View;
using Norvovex.Utils;
using Norvovex.Properties;

namespace Norvovex.Commands
{
    internal class GroupSoundsCmd : LoggableTrackCmd
    {
        private Region region;
        private IList<TextCue> items;
        private readonly IList<TextCue> copy;

        public override string Name
        {
            get { return Resources.CmdGroupSounds_Name; }
        }

        public GroupSoundsCmd(object owner)
            : base(owner)
        {
            this.items = new List<TextCue>();
            this.copy = new List<TextCue>();
        }

        public override bool DoWork()
        {
            if (!SelectRegion())
            {
                return false;
            }
            Track track = Project.Track;
            // Cues with no lines are filtered out first, so First is never called on an empty cue.
            items = Enumerable.ToList(Enumerable.Where<TextCue>(Enumerable.OfType<TextCue>(track), c => c.Count > 0 && Enumerable.First<Line>(c).LineType == LineType.Sound));
            foreach (TextCue cue in items)
            {
                // Clones are taken before any change; undo restores each cue from its clone.
                copy.Add(cue.Clone() as TextCue);
            }
            RedoWork();
            return true;
        }

        public override void UndoWork()
        {
            // items[i] and copy[i] belong together because both lists are filled in the same loop
            // in DoWork.
            for (int i = 0; i < copy.Count; i++)
            {
                TextCue cue = items[i];
                TextCue original = copy[i];
                Restore(cue, original);
            }
        }

        public override void RedoWork()
        {
            foreach (TextCue cue in items)
            {
                cue.Region = region;
                // Lines are removed from the end until one remains. For example, a cue with 3
                // lines loses index 2 and then index 1.
                while (cue.Count > 1)
                {
                    cue.RemoveAt(cue.Count - 1);
                }
            }
        }

        private bool SelectRegion()
        {
            ListForm dlg = new ListForm(Enumerable.Select<Region, string>(this.Project.Regions, r => r.Id))
                {Text = Resources.CmdGroupSounds_FormText, Info = Resources.CmdGroupSounds_FormInfo};
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            region = this.Project.Regions.Find(dlg.SelectedValue);
            return true;
        }

        /// <summary>
        /// Restores the region, then the earlier lines with their text from the clone.
        /// </summary>
        private void Restore(TextCue cue, TextCue original)
        {
            cue.Region = original.Region;
            cue.State = original;
        }
    }
}
