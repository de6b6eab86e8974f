using System.Collections.Generic;

namespace Norvovex.View
{
    /// <summary>
    /// The main window's entries to the cue editors and to find and replace.
    /// </summary>
    internal sealed partial class MainForm
    {
        private FindAndReplaceForm findAndReplaceForm;

        /// <summary>
        /// One selected row opens the cue editor, several open the editor of many cues.
        /// </summary>
        partial void EditCues()
        {
            List<int> indexes = TrgTrack.SelectedIndexes;
            if (indexes.Count == 0)
                return;

            if (indexes.Count == 1)
            {
                using (var form = new EditionForm(indexes[0], TrgTrack.Language))
                    form.ShowDialog(this);
            }
            else
            {
                using (var form = new EditionFormMultipleCues(indexes, TrgTrack))
                    form.ShowDialog(this);
            }

            UpdateMenus();
        }

        /// <summary>
        /// The window stays open beside this one; a second request brings it forward.
        /// </summary>
        partial void ShowFindAndReplace()
        {
            if (findAndReplaceForm == null || findAndReplaceForm.IsDisposed)
                findAndReplaceForm = new FindAndReplaceForm(TrgTrack);
            findAndReplaceForm.Show(this);
            findAndReplaceForm.Activate();
        }
    }
}
