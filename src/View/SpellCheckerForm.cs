/*
 * A spell-check dialog checks the words of one language in a subtitle-like track with Hunspell and
 * lets the user step through, replace or ignore the words it rejects. LoadAvailableDictionaries
 * finds .aff/.dic pairs, and picking one in the combo box builds the checker. FindErrors then
 * rebuilds spellErrors as (cue, word) positions, and GoToError loads the chosen position into
 * currentCue, currentWord and the suggestions list. Each edit or undo goes through CommandManager,
 * then the list is rescanned and UpdateUserInterface refreshes the counters and the grid. The
 * error index and the ignored words are kept in static fields between instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NHunspell;
using Norvovex.Commands;
using Norvovex.View.Grids;
using System.IO;

namespace Norvovex.View {
    public class SpellCheckerForm : Form {

        // ATTENTION Do not reference!!
        public static SpellCheckerForm Instance = null;


        /// <summary>
        /// Only contents whose Language.Id equals this language's Id are read from each cue.
        /// </summary>
        Language currentlyCheckingLanguage;

        /// <summary>
        /// Maps a dictionary name to its .aff path with the last four characters (".aff") cut off,
        /// so ".aff" or ".dic" can be appended when the checker is built.
        /// </summary>
        Dictionary<string, string> availableDictionaries;
        /// <summary>
        /// Stays null until a dictionary is selected; while null, FindErrors yields an empty list.
        /// </summary>
        Hunspell checker;
        HashSet<string> ignoredWords;

        Track track;
        TrackGrid trackGrid;

        /// <summary>
        /// currentError indexes spellErrors, currentCue indexes track, and currentWord indexes the
        /// list GetWordsFromCue returns for that cue.
        /// </summary>
        int currentError, currentCue, currentWord;
        List<string> wordsInCurrentCue;

        /// <summary>
        /// Holds positions only, not the word itself, so an entry is valid only until the track
        /// text changes; every edit path therefore calls FindErrors again.
        /// </summary>
        class SpellError {
            public int cueIndex, wordIndex;
            public SpellError(int cueIndex, int wordIndex) {
                this.cueIndex = cueIndex;
                this.wordIndex = wordIndex;
            }
        }
        /// <summary>
        /// Kept in track order, cue by cue and then word by word, so error indexes run through the
        /// track from its start.
        /// </summary>
        List<SpellError> spellErrors = new List<SpellError>();

        /// <summary>
        /// Static, so they outlive a form instance; -1 and null mean there is no session to offer
        /// for restore.
        /// </summary>
        static int lastSessionError = -1;
        static HashSet<string> lastSessionIgnored = null;

        private System.ComponentModel.IContainer components = null;
        private Label suggestionsLabel;
        private Label unknownWordLabel;
        private Label currentWordLabel;
        private Label currentCueLabel;
        private Label cueLabel;
        private Button nextErrorButton;
        private Button previousErrorButton;
        private Label replaceWithLabel;
        private TextBox manualReplaceTextbox;
        private Button replaceManuallyButton;
        private ComboBox dictionaryCombobox;
        private Label dictionaryLabel;
        private Button ignoreAlwaysButton;
        private Button replaceWithSuggestionButton;
        private Button replaceAllWithSuggestionButton;
        private Button replaceAllManuallyButton;
        private Label currentErrorLabel;
        private Label errorLabel;
        private ListBox suggestionsListBox;

        /// <summary>
        /// After this call the next constructor does not offer to restore a session.
        /// </summary>
        public static void DiscardLastSession() {
            lastSessionError = -1;
            lastSessionIgnored = null;
        }

        /// <summary>
        /// Files from the user's AppData folder are read before those in ./dicts, and a later file
        /// of the same name overwrites the earlier entry, so a core dictionary replaces a user one
        /// with the same name. A name is listed only if both its .aff and .dic were found.
        /// </summary>
        private void LoadAvailableDictionaries() {
            Dictionary<string, string> allAffFiles = new Dictionary<string, string>();
            Dictionary<string, string> dicFiles = new Dictionary<string, string>();
            // Fonctionnement :
            // On fouille le dossier courant et le sous-dossier "dicts".
            // On trie les fichiers : le nom et l'extension.
            // On récupère la liste complète (nom, aff) des dictionnaires en faisant correspondre ceux disposant d'un "dic" (Hunspell en aurait besoin).

            // Possibilité de déposer des dictionnaires dans le dossier AppData de l'utilisateur.
            var __appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            System.IO.Directory.CreateDirectory(__appDataDir + @"\Norvovex"); // Au cas où

            // CreateDirectory returns the folder's DirectoryInfo, so the user dicts folder is made
            // if absent and then listed.
            string[] __userDicts = System.IO.Directory.GetFiles(System.IO.Directory.CreateDirectory(__appDataDir + @"\Norvovex\dicts").FullName);
            string[] __coreDicts = System.IO.Directory.GetFiles("./dicts");

            foreach (string file in __userDicts.Concat(__coreDicts)) {
                string ext, name;

                int i = file.Length - 1;
                for (; i > 0 && file[i] != '.'; i--) { }
                ext = file.Substring(i + 1);

                int start = i - 1;
                for (; start >= 0 && file[start] != '/' && file[start] != '\\'; start--) { }
                // The name lies between the last path separator and the last dot, so
                // "./dicts\en_US.dic" gives name "en_US" and extension "dic". Extensions are
                // compared case-sensitively; the scans stop at the path's start, so a file name
                // without a dot is passed over.
                name = file.Substring(start + 1, i - start - 1);

                if (ext == "aff") {
                    allAffFiles[name] = file;
                } else if (ext == "dic") {
                    dicFiles[name] = file;
                }
            }

            // For example, "./dicts\en_US.aff" with a matching "en_US.dic" yields the entry en_US
            // → "./dicts\en_US", so the .dic is later looked for beside the .aff.
            availableDictionaries = allAffFiles.Where(x => dicFiles.ContainsKey(x.Key)).ToDictionary(x => x.Key, x => x.Value.Substring(0, x.Value.Length - 4));
        }

        /// <summary>
        /// Every character that is neither a word character nor whitespace becomes a space, and the
        /// text is split on spaces only, with empty pieces dropped. For example, "l'été, oui"
        /// becomes "l été  oui" and adds "l", "été", "oui".
        /// </summary>
        private void AppendWordsFromText(ref List<string> list, string text) {
            string[] words = Regex.Replace(text, @"[^\w\s]", " ").Split(' ');
            foreach (string word in words.Where(w => w.Length > 0)) {
                list.Add(word);
            }
        }

        /// <summary>
        /// The order of words here defines wordIndex. FindErrors and GoToError both call this
        /// method, so their indexes agree. Cues of any other type yield an empty list.
        /// </summary>
        private List<string> GetWordsFromCue(Cue c) {
            // Ne pas faire de distinction inverse/forward, pour conserver le même index par la suite
            //   (impossible de remplacer correctement un mot dans le cas contraire).

            List<string> words = new List<string>();

            if (c is TextCue) {
                foreach (Content content in ((TextCue)c).Contents.Where(x => x.Language.Id == currentlyCheckingLanguage.Id)) {
                    var tc = (TextContent)content;
                    foreach (LineContent line in tc) {
                        AppendWordsFromText(ref words, line.Text);
                    }
                }
            } else if (c is AudioCue) {
                foreach (Content content in ((AudioCue)c).Contents.Where(x => x.Language.Id == currentlyCheckingLanguage.Id)) {
                    AudioContent ac = content as AudioContent;
                    AppendWordsFromText(ref words, ac.Text);
                }
            } else if (c is ImageCue) {
                foreach (Content content in ((ImageCue)c).Contents.Where(x => x.Language.Id == currentlyCheckingLanguage.Id)) {
                    ImageContent ic = content as ImageContent;
                    AppendWordsFromText(ref words, ic.Text);
                }
            }

            return words;
        }

        /// <summary>
        /// A word counts as an error when Hunspell rejects it and the exact string, case included,
        /// is not in ignoredWords.
        /// </summary>
        private void FindErrors() {
            spellErrors = new List<SpellError>();

            if (checker == null) {
                return;
            }

            for (int cueI = 0; cueI < track.Count; cueI++) {
                var cue = track[cueI];
                var words = GetWordsFromCue(cue);
                for (int wordI = 0; wordI < words.Count; wordI++) {
                    if (!checker.Spell(words[wordI]) && !ignoredWords.Contains(words[wordI])) {
                        spellErrors.Add(new SpellError(cueI, wordI));
                    }
                }
            }
        }

        /// <summary>
        /// The fields must be set before the dictionary loop. Selecting an item raises
        /// SelectedIndexChanged, which scans the track and jumps to currentError, already restored
        /// by then or still 0.
        /// </summary>
        internal SpellCheckerForm(TrackGrid trackGrid) {
            InitializeComponent();

            SpellCheckerForm.Instance = this;

            // On reprend les données de la dernière session si souhaité
            bool restoreSession = lastSessionError > -1 && lastSessionIgnored != null
                && MessageBox.Show(Properties.Resources.SpellCheck_RestoreSession, "", MessageBoxButtons.YesNo) == DialogResult.Yes;

            if (restoreSession) {
                ignoredWords = lastSessionIgnored;
            } else {
                ignoredWords = new HashSet<string>();
            }

            this.trackGrid = trackGrid;
            track = this.trackGrid.BoundTrack;
            currentlyCheckingLanguage = this.trackGrid.Language;

            LoadAvailableDictionaries();

            if (restoreSession) {
                currentError = lastSessionError;
            }

            int i = 0;
            foreach (var dic in availableDictionaries) {
                dictionaryCombobox.Items.Add(dic.Key);
                // The first dictionary, in dictionary enumeration order, whose lowercased name
                // starts with the lowercased culture name is chosen; a culture named "en" would
                // pick "en_US". If none matches, nothing is selected and checker stays null.
                if (dic.Key.ToLower().StartsWith(currentlyCheckingLanguage.Culture.Name.ToLower()) && dictionaryCombobox.SelectedIndex < 0) {
                    dictionaryCombobox.SelectedIndex = i;
                }
                i++;
            }
        }

        /// <summary>
        /// Out of range, it returns false and leaves every field and control as they were. On
        /// success it reloads the cue's words and Hunspell's suggestions, but the counters are
        /// refreshed only when the caller runs UpdateUserInterface.
        /// </summary>
        bool GoToError(int index) {

            if (index > spellErrors.Count - 1 || index < 0) {
                // Impossible. Pas d'erreur avec cet index !
                return false;
            }

            currentError = index;
            currentCue = spellErrors[currentError].cueIndex;
            currentWord = spellErrors[currentError].wordIndex;
            wordsInCurrentCue = GetWordsFromCue(track[currentCue]);

            currentWordLabel.Text = wordsInCurrentCue[currentWord];
            suggestionsListBox.Items.Clear();
            foreach (string suggestion in checker.Suggest(wordsInCurrentCue[currentWord])) {
                suggestionsListBox.Items.Add(suggestion);
            }
            return true;
        }

        /// <summary>
        /// At the last error the position is kept and only a message is shown.
        /// </summary>
        private void nextErrorButton_Click(object sender, EventArgs e) {
            if (!GoToError(currentError + 1)) {
                // Fin des erreurs
                MessageBox.Show(Properties.Resources.SpellCheck_ReachEnd);
                return;
            }

            UpdateUserInterface();
        }
        private void previousErrorButton_Click(object sender, EventArgs e) {
            if (GoToError(currentError - 1)) {
                UpdateUserInterface();
            }
        }

        /// <summary>
        /// An empty text box does nothing; the replaced word is the one shown in currentWordLabel.
        /// </summary>
        private void replaceManuallyButton_Click(object sender, EventArgs e) {
            if (manualReplaceTextbox.Text.Length < 1) {
                return;
            }

            ReplaceWith(currentWordLabel.Text, manualReplaceTextbox.Text);
            manualReplaceTextbox.Text = "";

            UpdateUserInterface();
        }

        private void replaceWithSuggestionButton_Click(object sender, EventArgs e) {
            if (suggestionsListBox.SelectedItem == null) {
                return;
            }

            ReplaceWith(currentWordLabel.Text, (string)suggestionsListBox.SelectedItem);

            UpdateUserInterface();
        }

        private void replaceAllManuallyButton_Click(object sender, EventArgs e) {
            if (manualReplaceTextbox.Text.Length < 1) {
                return;
            }

            ReplaceAllWith(currentWordLabel.Text, manualReplaceTextbox.Text);
            manualReplaceTextbox.Text = "";

            UpdateUserInterface();
        }

        private void replaceAllWithSuggestionButton_Click(object sender, EventArgs e) {
            if (suggestionsListBox.SelectedItem == null) {
                return;
            }

            ReplaceAllWith(currentWordLabel.Text, (string)suggestionsListBox.SelectedItem);

            UpdateUserInterface();
        }

        /// <summary>
        /// Counters are shown one-based: currentError 0 of 5 errors reads "1 / 5". When there are
        /// no errors or no cues, those labels keep their previous text. Previews are refreshed for
        /// every cue of the project's track before the grid is redrawn.
        /// </summary>
        private void UpdateUserInterface() {
            // Mettre à jour le label d'erreur actuelle, et l'étiquette d'avertissement
            bool anyError = spellErrors.Count > 0;

            suggestionsLabel.Enabled = replaceWithLabel.Enabled = suggestionsListBox.Enabled = ignoreAlwaysButton.Enabled = suggestionsListBox.Enabled = manualReplaceTextbox.Enabled = replaceManuallyButton.Enabled = replaceWithSuggestionButton.Enabled = previousErrorButton.Enabled = nextErrorButton.Enabled
                = replaceAllManuallyButton.Enabled = replaceAllWithSuggestionButton.Enabled = anyError;

            if (spellErrors.Count > 0) {
                currentErrorLabel.Text = (currentError + 1).ToString() + " / " + spellErrors.Count.ToString();
            }

            if (track.Count > 0) {
                currentCueLabel.Text = (currentCue + 1).ToString() + " / " + track.Count.ToString();
            }

            trackGrid.SelectRow(currentCue);
            foreach (var cue in ProjectManager.Instance.Project.Track) {
                cue.RefreshPreviews();
            }
            trackGrid.Refresh();
        }

        /// <summary>
        /// The form passes itself as the command's owner; UndoCommand and RedoCommand check that
        /// owner before acting.
        /// </summary>
        void ReplaceWith(string prevWord, string newWord) {
            ReplaceWordInCue rwc = new ReplaceWordInCue(this, currentCue, prevWord, newWord, currentlyCheckingLanguage, false);

            CommandManager.Instance.Do(rwc);
            FindErrors();

            // The fixed error is gone from the rebuilt list, so the same index now points to the
            // error that followed it; past the end, the last error is shown.
            if (!GoToError(currentError)) GoToError(spellErrors.Count - 1);
        }

        /// <summary>
        /// Same flow as ReplaceWith, but the command is given no cue index, only the two words and
        /// the language.
        /// </summary>
        void ReplaceAllWith(string prevWord, string newWord) {
            ReplaceWordInTrack rwt = new ReplaceWordInTrack(this, prevWord, newWord, currentlyCheckingLanguage, false);
            CommandManager.Instance.Do(rwt);
            FindErrors();

            if (!GoToError(currentError)) GoToError(spellErrors.Count - 1);
        }

        /// <summary>
        /// A new Hunspell is built from the stored base path plus ".aff" and ".dic" on each change
        /// of selection, and the whole track is rescanned with it.
        /// </summary>
        private void dictionaryCombobox_SelectedIndexChanged(object sender, EventArgs e) {
            checker = new Hunspell(availableDictionaries[(string)dictionaryCombobox.SelectedItem] + ".aff",
                availableDictionaries[(string)dictionaryCombobox.SelectedItem] + ".dic");

            FindErrors();
            // If currentError is past the new list's end, GoToError changes nothing and the
            // previous word and suggestions stay shown.
            GoToError(currentError);
            UpdateUserInterface();
        }

        /// <summary>
        /// Undo runs only when the last command belongs to this form, so edits made elsewhere in
        /// the application are not undone from here. The track is then rescanned, since the
        /// positions may have changed.
        /// </summary>
        private void UndoCommand() {
            LoggableCommand c = CommandManager.Instance.LastCommand;

            if (c == null) {
                return;
            }
            if (c.Owner != this) {
                return;
            }

            CommandManager.Instance.Undo();
            FindErrors();
            GoToError(currentError);

            UpdateUserInterface();
        }

        private void RedoCommand() {
            LoggableCommand c = CommandManager.Instance.NextCommand;
            if (c == null) {
                return;
            }
            if (c.Owner != this) {
                return;
            }

            CommandManager.Instance.Redo();
            FindErrors();
            GoToError(currentError);

            UpdateUserInterface();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while a
        /// child control has focus.
        /// </summary>
        private void SpellCheckerForm_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Y: // CTRL + Y
                    if (e.Control) {
                        e.Handled = true;
                        RedoCommand();
                    }
                    break;
                case Keys.Z: // CTRL + Z
                    if (e.Control) {
                        e.Handled = true;
                        UndoCommand();
                    }
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Saves a reference to the ignored-word set, not a copy, plus the current index, for the
        /// next instance's restore prompt.
        /// </summary>
        private void SpellCheckerForm_FormClosed(object sender, FormClosedEventArgs e) {
            lastSessionError = currentError;
            lastSessionIgnored = ignoredWords;

            Instance = null;
        }

        /// <summary>
        /// Adds the exact text shown, case included; after the rescan the same index points to the
        /// next remaining error, or to the last one past the end.
        /// </summary>
        private void ignoreAlwaysButton_Click(object sender, EventArgs e) {
            ignoredWords.Add(currentWordLabel.Text);
            FindErrors();
            if (!GoToError(currentError)) GoToError(spellErrors.Count - 1);
            UpdateUserInterface();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control texts, positions and sizes come from the form's resources via ApplyResources;
        /// only names, event handlers and window style are set here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpellCheckerForm));
            this.suggestionsLabel = new Label();
            this.unknownWordLabel = new Label();
            this.currentWordLabel = new Label();
            this.currentCueLabel = new Label();
            this.cueLabel = new Label();
            this.nextErrorButton = new Button();
            this.previousErrorButton = new Button();
            this.replaceWithLabel = new Label();
            this.manualReplaceTextbox = new TextBox();
            this.replaceManuallyButton = new Button();
            this.dictionaryCombobox = new ComboBox();
            this.dictionaryLabel = new Label();
            this.ignoreAlwaysButton = new Button();
            this.replaceWithSuggestionButton = new Button();
            this.replaceAllWithSuggestionButton = new Button();
            this.replaceAllManuallyButton = new Button();
            this.currentErrorLabel = new Label();
            this.errorLabel = new Label();
            this.suggestionsListBox = new ListBox();
            this.SuspendLayout();
            // 
            // suggestionsLabel
            // 
            resources.ApplyResources(this.suggestionsLabel, "suggestionsLabel");
            this.suggestionsLabel.Name = "suggestionsLabel";
            // 
            // unknownWordLabel
            // 
            resources.ApplyResources(this.unknownWordLabel, "unknownWordLabel");
            this.unknownWordLabel.Name = "unknownWordLabel";
            // 
            // currentWordLabel
            // 
            resources.ApplyResources(this.currentWordLabel, "currentWordLabel");
            this.currentWordLabel.Name = "currentWordLabel";
            // 
            // currentCueLabel
            // 
            resources.ApplyResources(this.currentCueLabel, "currentCueLabel");
            this.currentCueLabel.Name = "currentCueLabel";
            // 
            // cueLabel
            // 
            resources.ApplyResources(this.cueLabel, "cueLabel");
            this.cueLabel.Name = "cueLabel";
            // 
            // nextErrorButton
            // 
            resources.ApplyResources(this.nextErrorButton, "nextErrorButton");
            this.nextErrorButton.Name = "nextErrorButton";
            this.nextErrorButton.UseVisualStyleBackColor = true;
            this.nextErrorButton.Click += new EventHandler(this.nextErrorButton_Click);
            // 
            // previousErrorButton
            // 
            resources.ApplyResources(this.previousErrorButton, "previousErrorButton");
            this.previousErrorButton.Name = "previousErrorButton";
            this.previousErrorButton.UseVisualStyleBackColor = true;
            this.previousErrorButton.Click += new EventHandler(this.previousErrorButton_Click);
            // 
            // replaceWithLabel
            // 
            resources.ApplyResources(this.replaceWithLabel, "replaceWithLabel");
            this.replaceWithLabel.Name = "replaceWithLabel";
            // 
            // manualReplaceTextbox
            // 
            resources.ApplyResources(this.manualReplaceTextbox, "manualReplaceTextbox");
            this.manualReplaceTextbox.Name = "manualReplaceTextbox";
            // 
            // replaceManuallyButton
            // 
            resources.ApplyResources(this.replaceManuallyButton, "replaceManuallyButton");
            this.replaceManuallyButton.Name = "replaceManuallyButton";
            this.replaceManuallyButton.UseVisualStyleBackColor = true;
            this.replaceManuallyButton.Click += new EventHandler(this.replaceManuallyButton_Click);
            // 
            // dictionaryCombobox
            // 
            this.dictionaryCombobox.FormattingEnabled = true;
            resources.ApplyResources(this.dictionaryCombobox, "dictionaryCombobox");
            this.dictionaryCombobox.Name = "dictionaryCombobox";
            this.dictionaryCombobox.SelectedIndexChanged += new EventHandler(this.dictionaryCombobox_SelectedIndexChanged);
            // 
            // dictionaryLabel
            // 
            resources.ApplyResources(this.dictionaryLabel, "dictionaryLabel");
            this.dictionaryLabel.Name = "dictionaryLabel";
            // 
            // ignoreAlwaysButton
            // 
            resources.ApplyResources(this.ignoreAlwaysButton, "ignoreAlwaysButton");
            this.ignoreAlwaysButton.Name = "ignoreAlwaysButton";
            this.ignoreAlwaysButton.UseVisualStyleBackColor = true;
            this.ignoreAlwaysButton.Click += new EventHandler(this.ignoreAlwaysButton_Click);
            // 
            // replaceWithSuggestionButton
            // 
            resources.ApplyResources(this.replaceWithSuggestionButton, "replaceWithSuggestionButton");
            this.replaceWithSuggestionButton.Name = "replaceWithSuggestionButton";
            this.replaceWithSuggestionButton.UseVisualStyleBackColor = true;
            this.replaceWithSuggestionButton.Click += new EventHandler(this.replaceWithSuggestionButton_Click);
            // 
            // replaceAllWithSuggestionButton
            // 
            resources.ApplyResources(this.replaceAllWithSuggestionButton, "replaceAllWithSuggestionButton");
            this.replaceAllWithSuggestionButton.Name = "replaceAllWithSuggestionButton";
            this.replaceAllWithSuggestionButton.UseVisualStyleBackColor = true;
            this.replaceAllWithSuggestionButton.Click += new EventHandler(this.replaceAllWithSuggestionButton_Click);
            // 
            // replaceAllManuallyButton
            // 
            resources.ApplyResources(this.replaceAllManuallyButton, "replaceAllManuallyButton");
            this.replaceAllManuallyButton.Name = "replaceAllManuallyButton";
            this.replaceAllManuallyButton.UseVisualStyleBackColor = true;
            this.replaceAllManuallyButton.Click += new EventHandler(this.replaceAllManuallyButton_Click);
            // 
            // currentErrorLabel
            // 
            resources.ApplyResources(this.currentErrorLabel, "currentErrorLabel");
            this.currentErrorLabel.Name = "currentErrorLabel";
            // 
            // errorLabel
            // 
            resources.ApplyResources(this.errorLabel, "errorLabel");
            this.errorLabel.Name = "errorLabel";
            // 
            // suggestionsListBox
            // 
            resources.ApplyResources(this.suggestionsListBox, "suggestionsListBox");
            this.suggestionsListBox.FormattingEnabled = true;
            this.suggestionsListBox.Name = "suggestionsListBox";
            // 
            // SpellCheckerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.suggestionsListBox);
            this.Controls.Add(this.currentErrorLabel);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.replaceAllManuallyButton);
            this.Controls.Add(this.replaceAllWithSuggestionButton);
            this.Controls.Add(this.ignoreAlwaysButton);
            this.Controls.Add(this.dictionaryLabel);
            this.Controls.Add(this.dictionaryCombobox);
            this.Controls.Add(this.replaceManuallyButton);
            this.Controls.Add(this.manualReplaceTextbox);
            this.Controls.Add(this.replaceWithLabel);
            this.Controls.Add(this.previousErrorButton);
            this.Controls.Add(this.nextErrorButton);
            this.Controls.Add(this.currentCueLabel);
            this.Controls.Add(this.cueLabel);
            this.Controls.Add(this.currentWordLabel);
            this.Controls.Add(this.unknownWordLabel);
            this.Controls.Add(this.replaceWithSuggestionButton);
            this.Controls.Add(this.suggestionsLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpellCheckerForm";
            this.ShowIcon = false;
            this.FormClosed += new FormClosedEventHandler(this.SpellCheckerForm_FormClosed);
            this.KeyDown += new KeyEventHandler(this.SpellCheckerForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
