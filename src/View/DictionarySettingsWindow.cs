/*
 * Manages spell-check dictionaries stored as .aff and .dic file pairs under the user's application
 * data folder. UpdateData reads a catalogue from availableDicts.json in the working directory,
 * fills the lookup tables between display name, code and download URL, and lists as installed each
 * catalogue entry whose .aff file is present. The install and uninstall handlers use those tables
 * to turn the selected display name into file names, and both lists stay empty until UpdateData
 * has run, so neither button acts before then.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Windows.Forms;
using Norvovex.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Norvovex.View
{
    public partial class DictionarySettings : UserControl 
    {
        /// <summary>
        /// Parsed catalogue: each property key is a dictionary code, and its value holds at least a
        /// name and a url.
        /// </summary>
        JObject availableDicts;
        string dictInstallDirectory;
        /// <summary>
        /// Keyed by display name; the url is a base to which .aff and .dic are appended when
        /// downloading.
        /// </summary>
        Dictionary<string, string> dictNameToUrl = new Dictionary<string, string>();
        Dictionary<string, string> dictNameToCode = new Dictionary<string, string>();
        Dictionary<string, string> dictCodeToName = new Dictionary<string, string>();

        public DictionarySettings()
        {
            InitializeComponent();

            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // CreateDirectory does nothing if the folder already exists, so both calls are
            // harmless on later runs and the full path of the dicts folder is kept.
            Directory.CreateDirectory(appDataPath + "\\Norvovex");
            dictInstallDirectory = Directory.CreateDirectory(appDataPath + "\\Norvovex\\dicts").FullName;
        }

        public void UpdateData()
        {
            string availableDictsPath = "./availableDicts.json";
            // Without the catalogue file the method returns and the lists keep whatever they
            // showed before.
            if (!File.Exists(availableDictsPath)) return;

            availableDicts = JObject.Parse(File.ReadAllText(availableDictsPath));

            availableDictsListbox.Items.Clear();
            installedDictsListbox.Items.Clear();
            dictNameToUrl.Clear();

            foreach (KeyValuePair<string, JToken> dict in availableDicts)
            {
                availableDictsListbox.Items.Add((string)dict.Value["name"]);
                dictNameToUrl[(string)dict.Value["name"]] = (string)dict.Value["url"];
                dictNameToCode[(string)dict.Value["name"]] = dict.Key;
                dictCodeToName[dict.Key] = (string)dict.Value["name"];
            }

            foreach (string filePath in Directory.GetFiles(dictInstallDirectory))
            {
                if (filePath.EndsWith(".aff"))
                {
                    // Starts just before ".aff" and walks back to the last path separator; for
                    // C:\x\en_US.aff the name starts after the backslash, and Substring takes the
                    // length minus 4 minus that start, giving en_US.
                    int fileSeperatorIndex = filePath.Length - 5;
                    while (filePath[fileSeperatorIndex] != '/' && filePath[fileSeperatorIndex] != '\\') --fileSeperatorIndex;
                    ++fileSeperatorIndex;

                    string dictCode = filePath.Substring(fileSeperatorIndex, filePath.Length - (4 + fileSeperatorIndex));
                    // A dictionary the catalogue does not name is not one this page installed.
                    if (dictCodeToName.ContainsKey(dictCode))
                        installedDictsListbox.Items.Add(dictCodeToName[dictCode]);
                }
            }
        }

        private void installButton_Click(object sender, EventArgs e)
        {
            if (availableDictsListbox.SelectedItem == null) return;
            string item = (string)availableDictsListbox.SelectedItem;
            // An entry already in the installed list is not downloaded again.
            if (installedDictsListbox.Items.Contains(item)) return;

            try
            {
                using (var client = new WebClient())
                {
                    // SecurityProtocol is a static setting, so this applies to the whole process,
                    // not just this client.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    client.DownloadFile(dictNameToUrl[item] + ".aff", dictInstallDirectory + "\\" + dictNameToCode[item] + ".aff");
                    client.DownloadFile(dictNameToUrl[item] + ".dic", dictInstallDirectory + "\\" + dictNameToCode[item] + ".dic");
                }

                // Reached only when both files downloaded. On any failure the message is shown,
                // the entry is not listed and an .aff already fetched is removed.
                installedDictsListbox.Items.Add(item);
            }
            catch (Exception ex)
            {
                // File.Delete does not throw when the file is missing, so this also runs cleanly
                // when the first download failed.
                File.Delete(dictInstallDirectory + "\\" + dictNameToCode[item] + ".aff");
                MessageBox.Show(ex.Message);
            }
        }

        private void uninstallButton_Click(object sender, EventArgs e)
        {
            if (installedDictsListbox.SelectedIndex < 0) return;

            // The code comes from the name table built in UpdateData; both files are deleted
            // before the entry leaves the list.
            string dictCode = dictNameToCode[(string)installedDictsListbox.SelectedItem];
            File.Delete(dictInstallDirectory + "\\" + dictCode + ".aff");
            File.Delete(dictInstallDirectory + "\\" + dictCode + ".dic");

            installedDictsListbox.Items.RemoveAt(installedDictsListbox.SelectedIndex);
        }
    }
}
