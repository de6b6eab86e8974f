/*
 * Edits, for each project language, whether text is sent over TCP and to which host and port, plus
 * a named library of saved entries kept as JSON in the application settings. UpdateData fills the
 * language list and reloads the library; picking a language creates an entry if needed and loads
 * it into the controls, and from then on each control change writes straight into that entry. Load
 * copies a library entry over the current language, and save copies the current language into the
 * library under a typed name. Save and delete rewrite the whole library to settings. Both
 * dictionaries are static, so every instance of the page shares them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvovex.Components.TcpConnect
{
    public partial class TcpConnectSettings : UserControl
    {
        [Serializable]
        public class TcpConfiguration
        {
            public bool sendText;
            public string host;
            public int port;

            /// <summary>
            /// Gives a separate copy, so editing a language's entry never changes the library entry
            /// it came from, or the reverse.
            /// </summary>
            public TcpConfiguration Clone()
            {
                return new TcpConfiguration
                {
                    sendText = sendText,
                    host = host,
                    port = port
                };
            }
        }

        /// <summary>
        /// Assigned only once a language is selected; the change handlers use it as the key into
        /// configurations.
        /// </summary>
        Language currentlyEditingLanguage;

        public static Dictionary<Language, TcpConfiguration> configurations;
        /// <summary>
        /// Replaced on each UpdateData call by what is read from settings.
        /// </summary>
        public static Dictionary<string, TcpConfiguration> savedConfigurations;

        public TcpConnectSettings()
        {
            InitializeComponent();
            // The routing outlives the page, so reopening the settings keeps what was set.
            if (configurations == null)
                configurations = new Dictionary<Language, TcpConfiguration>();
        }

        public void UpdateData()
        {
            languageToConfigureCombobox.Items.Clear();

            // Combobox item i matches Languages[i], which the selection handler relies on when it
            // maps SelectedIndex back to a language.
            for (int i = 0; i < ProjectManager.Instance.Project.Languages.Count; i++)
            {
                Language language = ProjectManager.Instance.Project.Languages[i];
                languageToConfigureCombobox.Items.Add(language.Id);
            }

			savedConfigCombobox.Items.Clear();
            savedConfigurations = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, TcpConfiguration>>(Properties.Settings.Default.TcpConnect_SavedConfigs);
            // A null result is swapped for an empty dictionary so that the later lookups and saves
            // still work.
            if (savedConfigurations != null)
            {
                foreach (var kvp in savedConfigurations)
                {
                    savedConfigCombobox.Items.Add(kvp.Key);
                }
            }
            else
            {
                savedConfigurations = new Dictionary<string, TcpConfiguration>();
            }
        }

        private void languageToConfigureCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
			// The editing controls are usable only while a language is selected.
			sendTextCheckbox.Enabled = savedConfigCombobox.Enabled = saveConfigTextBox.Enabled = saveConfigButton.Enabled = loadConfigButton.Enabled = deleteConfigButton.Enabled = languageToConfigureCombobox.SelectedIndex > -1;
            if (languageToConfigureCombobox.SelectedIndex < 0)
                return;
			currentlyEditingLanguage = ProjectManager.Instance.Project.Languages[languageToConfigureCombobox.SelectedIndex];

            // A new entry starts with sending off, no host and port 0.
            if (!configurations.ContainsKey(currentlyEditingLanguage))
            {
                configurations[currentlyEditingLanguage] = new TcpConfiguration();
            }
			
			UpdateUIFromConfig();
        }

        private void sendTextCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            destinationGroupBox.Enabled = sendTextCheckbox.Checked;

            // Copies host and port from the controls as well, so the entry matches what is on
            // screen.
            configurations[currentlyEditingLanguage].sendText = sendTextCheckbox.Checked;
            configurations[currentlyEditingLanguage].host = hostTextBox.Text;
            configurations[currentlyEditingLanguage].port = (int)portNumeric.Value;
        }

        private void portNumeric_ValueChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].port = (int)portNumeric.Value;
        }

        private void hostTextBox_TextChanged(object sender, EventArgs e)
        {
            configurations[currentlyEditingLanguage].host = hostTextBox.Text;
        }

        private void SaveConfigsToSettings()
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(savedConfigurations);
            Properties.Settings.Default.TcpConnect_SavedConfigs = json;
            Properties.Settings.Default.Save();
        }

        private void UpdateUIFromConfig()
        {
            // Host and port are set before the checkbox so that, if CheckedChanged fires, it
            // copies the values that were just loaded.
            hostTextBox.Text = configurations[currentlyEditingLanguage].host;
            portNumeric.Value = configurations[currentlyEditingLanguage].port;
            sendTextCheckbox.Checked = configurations[currentlyEditingLanguage].sendText;
        }

        private void loadConfigButton_Click(object sender, EventArgs e)
        {
            // Does nothing unless the combobox text exactly names a saved entry.
            if (!savedConfigurations.ContainsKey(savedConfigCombobox.Text))
                return;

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

            // The library is written to settings at once; the per-language routing is not.
            SaveConfigsToSettings();

        }

        private void saveConfigButton_Click(object sender, EventArgs e)
        {
            if (saveConfigTextBox.Text.Length == 0)
                return;

            // An existing name is overwritten, and the combobox gets the name only if it isn't
            // listed yet.
            savedConfigurations[saveConfigTextBox.Text] = configurations[currentlyEditingLanguage].Clone();
            SaveConfigsToSettings();


            if (!savedConfigCombobox.Items.Contains(saveConfigTextBox.Text))
                savedConfigCombobox.Items.Add(saveConfigTextBox.Text);


            saveConfigTextBox.Text = "";
        }
	}
}
