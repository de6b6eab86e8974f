/*
 * Sets the audio file location of every audio cue in the track, for a language the user picks,
 * using the files of a chosen folder. DoWork asks for the language, then the folder, then runs the
 * assignment on a BackgroundWorker shown through a task dialog, and succeeds only if that dialog
 * returns OK. Files and cues are paired by order: the file names are sorted and the n-th file goes
 * to the n-th audio cue in track order. The class derives from TrackCmd and defines no UndoWork.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Norvovex.View;
using Norvovex.Utils;
using Norvovex.Properties;

namespace Norvovex.Commands
{
    internal sealed class ImportContentCmd : TrackCmd
    {
        private string foldername;
        private Language language;

        public override string Name
        {
            get
            {
                return Resources.CmdImportContent_Name;
            }
        }

        public ImportContentCmd(object owner)
            : base(owner)
        {
        }

        public override bool DoWork()
        {
            if (!SelectLanguage())
            {
                return false;
            }
            if (!SelectFolder())
            {
                return false;
            }
            // Each dialog can be cancelled, and a cancel ends the command with false before any
            // worker starts.
            return Run();
        }

        private bool SelectLanguage()
        {
            ListForm dlg = new ListForm(this.Project.Languages.Select(l => l.Id)) { Text = Resources.CmdImportContent_FormText, Info = Resources.CmdImportContent_FormInfo };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            language = this.Project.Languages.Find(dlg.SelectedValue);
            return true;
        }

        private bool SelectFolder()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog { ShowNewFolderButton = false };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            foldername = dlg.SelectedPath;
            return true;
        }

        private bool Run()
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = false };
            worker.DoWork += Worker_DoWork;
            TaskForm dlg = new TaskForm(worker, null);
            return dlg.ShowDialog() == DialogResult.OK;
        }

        private void Worker_DoWork(object s, DoWorkEventArgs e)
        {
            // This handler runs on the worker thread, so Culture.Change applies there before the
            // resource message below can be read.
            Culture.Change();

            BackgroundWorker worker = s as BackgroundWorker;
            if (worker == null)
            {
                throw new NullReferenceException();
            }

            // GetFiles lists only the top level of the folder and uses no filter, so every file
            // there counts toward the match.
            var files = new System.Collections.Generic.List<string>(Directory.GetFiles(foldername));
            var cues = (from c in Track where c is AudioCue select c as AudioCue).ToList();
            // The counts must be equal, for example 12 files for 12 audio cues. Otherwise no
            // location is changed.
            if (files.Count != cues.Count)
            {
                string msg = Resources.CmdImportContent_CountMismatch;
                UserMessage.ShowError(GetType().Name, msg);
                // Cancelled, so the task dialog does not return OK and nothing counts as done.
                e.Cancel = true;
                return;
            }
            // The default string sort puts the files in name order before pairing, whatever order
            // the file system returned them in.
            files.Sort();
            for (int i = 0; i < cues.Count; i++)
            {
                ((AudioContent)cues[i].GetContent(language)).Location = new Uri(files[i]);
                // Progress is a whole percent. With 8 cues, i = 0 reports 12 and i = 7 reports
                // 100.
                worker.ReportProgress((i + 1) * 100 / cues.Count);
            }
        }
    }
}
