using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Norvovex.Components.HttpConnect
{
    /// <summary>
    /// The HTTP forwarding page: per language, whether and where the captions' text, the audio
    /// played and the images shown are posted, and with which form fields. A field whose value is
    /// "{content}" gets what is posted.
    /// </summary>
    public partial class HttpConnectSettings : UserControl
    {
        [Serializable]
        public class HttpConfiguration
        {
            public bool sendText;
            public string textUrl;
            public Dictionary<string, string> textFields = new Dictionary<string, string>();

            public bool sendAudio;
            public string audioUrl;
            public Dictionary<string, string> audioFields = new Dictionary<string, string>();

            public bool sendImages;
            public string imageUrl;
            public Dictionary<string, string> imageFields = new Dictionary<string, string>();

            /// <summary>
            /// The field lists are copied, so a preset and a language never share one.
            /// </summary>
            public HttpConfiguration Clone()
            {
                return new HttpConfiguration
                {
                    sendText = sendText,
                    textUrl = textUrl,
                    textFields = new Dictionary<string, string>(textFields),
                    sendAudio = sendAudio,
                    audioUrl = audioUrl,
                    audioFields = new Dictionary<string, string>(audioFields),
                    sendImages = sendImages,
                    imageUrl = imageUrl,
                    imageFields = new Dictionary<string, string>(imageFields)
                };
            }
        }

        Language currentlyEditingLanguage;

        /// <summary>
        /// Null until the page is first made; HttpConnectController then posts nothing.
        /// </summary>
        public static Dictionary<Language, HttpConfiguration> configurations;
        public static Dictionary<string, HttpConfiguration> savedConfigurations;

        public HttpConnectSettings()
        {
            InitializeComponent();
            // The routing outlives the page, so reopening the settings keeps what was set.
            if (configurations == null)
            {
                configurations = new Dictionary<Language, HttpConfiguration>();
            }
        }

        public void UpdateData()
        {
            languageToConfigureCombobox.Items.Clear();

            for (int i = 0; i < ProjectManager.Instance.Project.Languages.Count; i++)
            {
                // The combobox index matches the Languages index, as the selection handler reads it.
                languageToConfigureCombobox.Items.Add(ProjectManager.Instance.Project.Languages[i].Id);
            }

            savedConfigCombobox.Items.Clear();
            savedConfigurations = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, HttpConfiguration>>(Properties.Settings.Default.HttpConnect_SavedConfigs);
            if (savedConfigurations != null)
            {
                foreach (var kvp in savedConfigurations)
                {
                    savedConfigCombobox.Items.Add(kvp.Key);
                }
            }
            else
            {
                savedConfigurations = new Dictionary<string, HttpConfiguration>();
            }
        }

        /// <summary>
        /// One field a line, as "name=value".
        /// </summary>
        private static string FieldsToText(Dictionary<string, string> fields)
        {
            return string.Join(Environment.NewLine, fields.Select(f => f.Key + "=" + f.Value));
        }

        /// <summary>
        /// Lines without a name are dropped; the value is what follows the first '='.
        /// </summary>
        private static Dictionary<string, string> TextToFields(string text)
        {
            var fields = new Dictionary<string, string>();
            foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = line.IndexOf('=');
                string name = (equals < 0 ? line : line.Substring(0, equals)).Trim();
                if (name.Length > 0)
                {
                    fields[name] = equals < 0 ? "" : line.Substring(equals + 1);
                }
            }
            return fields;
        }

        private void languageToConfigureCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The editing handlers index configurations by currentlyEditingLanguage, so these
            // controls stay disabled until a language is picked.
            sendTextCheckbox.Enabled = sendAudioCheckbox.Enabled = sendImagesCheckbox.Enabled = savedConfigCombobox.Enabled = saveConfigTextBox.Enabled = saveConfigButton.Enabled = loadConfigButton.Enabled = deleteConfigButton.Enabled = languageToConfigureCombobox.SelectedIndex > -1;
            if (languageToConfigureCombobox.SelectedIndex < 0)
                return;
            currentlyEditingLanguage = ProjectManager.Instance.Project.Languages[languageToConfigureCombobox.SelectedIndex];

            if (!configurations.ContainsKey(currentlyEditingLanguage))
            {
                // A new entry posts nothing.
                configurations[currentlyEditingLanguage] = new HttpConfiguration();
            }

            UpdateUIFromConfig();
        }

        private void sendTextCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            textGroupBox.Enabled = sendTextCheckbox.Checked;
            configurations[currentlyEditingLanguage].sendText = sendTextCheckbox.Checked;
        }

        private void sendAudioCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            audioGroupBox.Enabled = sendAudioCheckbox.Checked;
            configurations[currentlyEditingLanguage].sendAudio = sendAudioCheckbox.Checked;
        }

        private void sendImagesCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            imageGroupBox.Enabled = sendImagesCheckbox.Checked;
            configurations[currentlyEditingLanguage].sendImages = sendImagesCheckbox.Checked;
        }

        private void textUrlTextBox_TextChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].textUrl = textUrlTextBox.Text;
        }

        private void audioUrlTextBox_TextChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].audioUrl = audioUrlTextBox.Text;
        }

        private void imageUrlTextBox_TextChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].imageUrl = imageUrlTextBox.Text;
        }

        private void textFieldsTextBox_TextChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].textFields = TextToFields(textFieldsTextBox.Text);
        }

        private void audioFieldsTextBox_TextChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].audioFields = TextToFields(audioFieldsTextBox.Text);
        }

        private void imageFieldsTextBox_TextChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].imageFields = TextToFields(imageFieldsTextBox.Text);
        }

        private void SaveConfigsToSettings()
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(savedConfigurations);
            Properties.Settings.Default.HttpConnect_SavedConfigs = json;
            Properties.Settings.Default.Save();
        }

        private void UpdateUIFromConfig()
        {
            // Each setter's event writes back into this entry, so the entry is read before any of
            // them runs.
            HttpConfiguration config = configurations[currentlyEditingLanguage].Clone();
            textUrlTextBox.Text = config.textUrl;
            textFieldsTextBox.Text = FieldsToText(config.textFields);
            sendTextCheckbox.Checked = config.sendText;
            audioUrlTextBox.Text = config.audioUrl;
            audioFieldsTextBox.Text = FieldsToText(config.audioFields);
            sendAudioCheckbox.Checked = config.sendAudio;
            imageUrlTextBox.Text = config.imageUrl;
            imageFieldsTextBox.Text = FieldsToText(config.imageFields);
            sendImagesCheckbox.Checked = config.sendImages;
        }

        private void loadConfigButton_Click(object sender, EventArgs e)
        {
            if (!savedConfigurations.ContainsKey(savedConfigCombobox.Text))
                return;

            // The preset is copied, so later edits to this language leave the stored preset
            // unchanged.
            configurations[currentlyEditingLanguage] = savedConfigurations[savedConfigCombobox.Text].Clone();
            UpdateUIFromConfig();
        }

        private void deleteConfigButton_Click(object sender, EventArgs e)
        {
            if (!savedConfigurations.ContainsKey(savedConfigCombobox.Text))
                return;

            savedConfigurations.Remove(savedConfigCombobox.Text);
            savedConfigCombobox.Items.Remove(savedConfigCombobox.Text);
            savedConfigCombobox.Text = "";

            SaveConfigsToSettings();
        }

        private void saveConfigButton_Click(object sender, EventArgs e)
        {
            if (saveConfigTextBox.Text.Length == 0)
                return;

            // An existing preset with the same name is overwritten.
            savedConfigurations[saveConfigTextBox.Text] = configurations[currentlyEditingLanguage].Clone();
            SaveConfigsToSettings();

            if (!savedConfigCombobox.Items.Contains(saveConfigTextBox.Text))
                savedConfigCombobox.Items.Add(saveConfigTextBox.Text);

            saveConfigTextBox.Text = "";
        }
    }
}
