/*
 * Defines a cue control that loads and refreshes its information for a language, handles key
 * presses, and saves and reads back its state.
 */
using System.Windows.Forms;

namespace Norvovex.View
{
    public interface ICueControl
    {
        Language Language { get; }

        void LoadInfo(Language language);
        void RefreshInfo(bool full);

        void HandleKey(KeyEventArgs e);

        void SaveState();
        void ReadState();
    }
}
