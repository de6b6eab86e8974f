/*
 * Calls Prepare on every track cue, then copies the audio files for each project language, doing
 * the work on a background worker shown through a TaskForm. The command does not count as a
 * change.
 */
using Norvovex.Media;
using Norvovex.View;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norvovex.Commands
{
	internal class PrepareCmd : TrackCmd
	{
		public override bool Modify
		{
			get
			{
				return false;
			}
		}

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdPrepare_Name;
			}
		}

		public PrepareCmd(object owner)
			: base(owner)
		{
		}

		public override bool DoWork()
		{
			using (var worker = new BackgroundWorker
			{
				WorkerReportsProgress = false,
				WorkerSupportsCancellation = false
			})
			{
				worker.DoWork += Worker_DoWork;

				// The result is whether the TaskForm closes with OK.
				using (var form = new TaskForm(worker, null)
				{
					Text = Properties.Resources.CmdPrepare_Message
				})
					return form.ShowDialog() == DialogResult.OK;
			}
		}

		private void Worker_DoWork(object s, DoWorkEventArgs e)
		{
			// Change region and culture
			Utils.Culture.Change();

			if (!(s is BackgroundWorker))
				throw new System.NullReferenceException();

			foreach (var cue in Track)
			{
				cue.Prepare();
			}

			CopyAudioFiles();

			System.Threading.Thread.Sleep(500);
		}

		private void CopyAudioFiles()
		{
			var manager = MediaManager.Instance;

			var audioCues = Project.Track.OfType<AudioCue>().ToList();

			// copy audio files from langs in project
			foreach (Language language in Project.Languages)
			{
				string languageCode = language.Culture.TwoLetterISOLanguageName;

				// One path per audio cue, in track order, with an empty string when the content
				// has no Location; each list is copied under the language's two-letter code.
				var fileNames = audioCues.Select(cue => (AudioContent)cue.GetContent(language))
										.Select(c => c.Location?.OriginalString ?? string.Empty)
										.ToList();

				manager.CopyFiles(fileNames, languageCode);
			}
		}
	}
}
