/*
 * Hosts the editing panel for one audio capture cue and turns edits into undoable commands. The
 * constructor binds the cue, LoadInfo picks the content for a language and listens to its state
 * changes, and the Load event records the owning form that each command carries. The update flag
 * is cleared while values are being loaded or refreshed, so changes the code itself makes to the
 * controls are not sent to the command manager.
 */
using System;
using System.Windows.Forms;
using Norvovex.Commands;
using Norvovex;
using Norvovex.View;

namespace Norvovex.View
{
    internal partial class AudioCaptureCueControl : UserControl, ICueControl
    {
        private delegate void RefreshDevicesCallback();

        private readonly CommandManager commandManager;
        private Form owner;
        private bool update;

        private readonly AudioCaptureCue cue;
        private AudioCaptureContent content = null;

        public Language Language => content?.Language;

        public AudioCaptureCueControl(Cue cue)
        {
            this.commandManager = CommandManager.Instance;
            this.Disposed += Control_Disposed;

            this.cue = cue as AudioCaptureCue;
            // Any other cue type is rejected here, so later members can use this.cue without a
            // null check.
            if (this.cue == null) throw new InvalidCastException();

            InitializeComponent();
            this.Enabled = this.cue.Enabled;
        }

        public void LoadInfo(Language language)
        {
            update = false;

            // Detaching from the previous content first keeps only one content's StateChanged
            // wired to this control when the language changes.
            if (this.content != null) this.content.StateChanged -= Content_StateChanged;
            content = (AudioCaptureContent)this.cue.GetContent(language);
            this.content.StateChanged += Content_StateChanged;

            RefreshInfo(true);

            update = true;
        }

        public void RefreshInfo(bool full)
        {
            update = false;

            if (full) RefreshContent();
            update = true;
        }

        public void HandleKey(KeyEventArgs e)
        {
           
        }

        public void ReadState()
        {
            
        }

        public void SaveState()
        {
            
        }

        private void UpdateInfo(String property, object value)
        {
            if (!update) return;
            // While update is false nothing is sent; otherwise the change goes through
            // CommandManager with this.owner, which is set only in Control_Load.
            UpdateCmd<Cue> command = new UpdateCmd<Cue>(this.owner, cue, property, value);
            commandManager.Do(command);
        }

        private void UpdateContent(String property, object value)
        {
            if (!update) return;

            UpdateCmd<Content> command = new UpdateCmd<Content>(this.owner, content, property, value);
            commandManager.Do(command);
        }

        private void RefreshContent()
        {
            update = false;
            
            update = true;
        }

        private void Control_Load(object s, EventArgs e)
        {
            this.owner = this.FindForm();
            // Loading stops with an exception when the control is not placed in a form, since
            // commands need that owner.
            if (this.owner == null) throw new NullReferenceException();
        }

        private void Control_Disposed(object s, EventArgs e)
        {
            // Unsubscribes so the content no longer calls into a disposed control.
            if (this.content != null) this.content.StateChanged -= Content_StateChanged;
        }

        private void Content_StateChanged(object s, StateEventArgs e)
        {
            RefreshContent();
        }
    }
}
