/*
 * Modal editor that copies a speaker's fields into text boxes and combo boxes, and writes them
 * back when the user accepts. The style lists are filled from the current project's styles before
 * the speaker is bound. On accept, values are written to the speaker first and then its validator
 * runs. An invalid result shows an error and keeps the dialog open, while an unstable one only
 * warns and still closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norvovex.View
{
    /// <summary>
    /// Provide the ability to edit speaker properties.
    /// </summary>
    internal sealed partial class SpeakerEditor : Form
    {
        /// <summary>
        /// The instance being edited; accepted values are written straight onto it.
        /// </summary>
        private readonly Speaker speaker;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpeakerEditor"/> class.
        /// </summary>
        /// <param name="speaker">
        /// The speaker whose properties will be edited.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="speaker"/> parameter cannot be null.
        /// </exception>
        public SpeakerEditor(Speaker speaker)
        {
            if (speaker == null)
            {
                throw new ArgumentNullException("speaker");
            }

            this.speaker = speaker;
            // BindStyles runs before BindSpeaker so the speaker's styles are already in the lists
            // when they are selected.
            InitializeComponent();
            BindStyles();
            BindSpeaker();
        }

        private void BindSpeaker()
        {
            TbxId.Text = speaker.Id;
            TbxShort.Text = speaker.Short;
            // The mode's enum value is used as a position in CbxMode's four items, so the enum
            // order must match the item order; for example, a mode with value 2 selects the third
            // item.
            CbxMode.SelectedIndex = (int)speaker.Mode;
            CbxMainStyle.SelectedItem = speaker.MainStyle;
            CbxSideStyle.SelectedItem = speaker.SideStyle;
            TbxDescription.Text = speaker.Description;
        }

        private void UpdateSpeaker()
        {
            speaker.Id = TbxId.Text;
            speaker.Short = TbxShort.Text;
            // With no mode selected, SelectedIndex is -1 and is cast as is; a style with nothing
            // selected becomes null through the as-cast.
            speaker.Mode = (SpeakingMode)CbxMode.SelectedIndex;
            speaker.MainStyle = CbxMainStyle.SelectedItem as Style;
            speaker.SideStyle = CbxSideStyle.SelectedItem as Style;
            speaker.Description = TbxDescription.Text;
        }

        private bool ValidateSpeaker()
        {
            // The validator checks the speaker itself, which is why UpdateSpeaker runs before this
            // call.
            speaker.Validator.Validate();

            if (speaker.Validator.Result == ValidationResult.Invalid)
            {
                UserMessage.ShowError(GetType().Name, speaker.Validator.Message);
                return false;
            }

            // Unstable passes after a warning, so only Invalid keeps the dialog from closing.
            if (speaker.Validator.Result == ValidationResult.Unstable)
            {
                UserMessage.ShowWarning(GetType().Name, speaker.Validator.Message);
                return true;
            }

            return true;
        }

        private void BindStyles()
        {
            StyleGroup styles = ProjectManager.Instance.Project.Styles;
            foreach (Style style in styles)
            {
                CbxMainStyle.Items.Add(style);
            }

            // Both lists get the same styles, in the project's order.
            foreach (Style style in styles)
            {
                CbxSideStyle.Items.Add(style);
            }
        }

        private void BtnAccept_Click(object s, EventArgs e)
        {
            UpdateSpeaker();
            // On failure the speaker already holds the edited values, and the dialog stays open
            // for correction.
            if (!ValidateSpeaker())
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnClose_Click(object s, EventArgs e)
        {
            // This button is also the form's CancelButton, so pressing Escape takes the same
            // route.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
