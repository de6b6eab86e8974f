/*
 * Builds a new project from a plain-text script. DoPreWork replaces the current project and asks
 * for a file. It then shows an options dialog, which writes its values back into local variables
 * through callbacks, and turns those values into one audio parser and one text parser. Run reads
 * the file, sends each non-blank line to the parser chosen by its prefix and appends the resulting
 * cues to the track, letting the user correct lines that fail to parse. DoPostWork either
 * announces the loaded project or starts another fresh one after a failed or cancelled run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Norvovex.Components.Parsing.View;
using Norvovex.Parsing;
using Norvovex.Utils;
using Norvovex.View;

namespace Norvovex.Commands
{
	/// <summary>
	/// Imports a plain-text script into timed cues on a background worker; options are gathered in
	/// DoPreWork on the UI thread before Run executes. Like ImportCmd, the new project it builds
	/// counts as a change.
	/// </summary>
	internal sealed class ParseCmd : AsyncCommand
	{
		private readonly ProjectManager prjmgr;
		private string filename;
		private IList<string> lines;
		/// <summary>
		/// Created by GetWorker and used by Run for cancellation and progress, so GetWorker has to
		/// be called before DoWork.
		/// </summary>
		private BackgroundWorker worker;

		/// <summary>
		/// Filled by ConfigureParsers with one audio parser and one text parser; ParseLine picks
		/// between them by CueType.
		/// </summary>
		private readonly List<CueParser> parsers;
		/// <summary>
		/// Starts true; once the user asks EditingForm to stop, later lines that fail to parse are
		/// dropped without showing the form.
		/// </summary>
		private bool editEntries;

		public override bool Modify
		{
			get
			{
				return true;
			}
		}

		public override string Name
		{
			get
			{
				return Norvovex.Properties.Resources.CmdParse_Name;
			}
		}

		public override string Message
		{
			get
			{
				return Norvovex.Properties.Resources.CmdParse_Message;
			}
		}

		public ParseCmd(object owner) : base(owner)
		{
			prjmgr = ProjectManager.Instance;
			parsers = new List<CueParser>();
			editEntries = true;
		}

		public override bool DoWork()
		{
			// Run returns false only on cancellation, which marks the command unsuccessful;
			// otherwise Succesful keeps its current value.
			if (!Run())
				Succesful = false;

			return Succesful;
		}

		public override BackgroundWorker GetWorker()
		{
			worker = new BackgroundWorker
			{
				WorkerReportsProgress = true,
				WorkerSupportsCancellation = true
			};

			return worker;
		}

		public override bool DoPreWork()
		{
			// A new empty project is created without notifying the view, so each cancel below
			// calls NotifyViewProjectLoaded itself.
			if (!InitProject(false))
				return false;

			if (!SelectFile())
			{
				prjmgr.NotifyViewProjectLoaded();
				return false;
			}

			// variables to comunicate the OptionForm and this parameters.
			int maxLines = 2;
			int maxChars = 37;
			bool smartNewLines = false;
			bool fillWithEmptyLines = true;
			bool smartDetecionDot = true;
			bool smartDetectionQuestionMark = true;
			bool smartDetectionExclamationMark = true;
			bool smartDetectionDotdotdot = true;

			// load options for parse text file.
			LoadTxtNotebookOptions loadTxtOptions = new LoadTxtNotebookOptions(
				newValue => maxLines = newValue,
				newValue => maxChars = newValue,
				newValue => smartNewLines = newValue,
				newValue => fillWithEmptyLines = newValue,
				(smartDetectionOption, newValue) =>
				{
					// Only ".", "?", "!" and "..." change a flag; any other key is ignored.
					switch (smartDetectionOption)
					{
						case ".":
							smartDetecionDot = newValue;
							break;
						case "?":
							smartDetectionQuestionMark = newValue;
							break;
						case "!":
							smartDetectionExclamationMark = newValue;
							break;
						case "...":
							smartDetectionDotdotdot = newValue;
							break;
					}
				});

			if (loadTxtOptions.ShowDialog() != DialogResult.OK)
			{
				prjmgr.NotifyViewProjectLoaded();
				return false;
			}

			if (!ConfigureParsers(maxLines, maxChars, smartNewLines, fillWithEmptyLines, smartDetecionDot,
					smartDetectionQuestionMark, smartDetectionExclamationMark, smartDetectionDotdotdot))
				return false;

			return true;
		}

		public override void DoPostWork()
		{
			// The partly filled project of a failed or cancelled run is replaced by a new empty
			// one, this time with the view notified.
			if (Succesful)
				prjmgr.NotifyViewProjectLoaded();
			else
				InitProject(true);
		}

		private bool InitProject(bool notifyView)
		{
			var cmd = new CreateProjectCmd(Owner, notifyView);

			if (!cmd.DoWork()) return false;

			return true;
		}

		private bool SelectFile()
		{
			using (var dialog = new OpenFileDialog())
			{
				dialog.FileName = string.Empty;
				dialog.Multiselect = false;
				dialog.Filter = Properties.Resources.CmdParse_DialogFilter;
				dialog.Title = Properties.Resources.CmdParse_DialogTitle;

				if (dialog.ShowDialog() != DialogResult.OK)
					return false;

				filename = dialog.FileName;
			}

			return true;
		}

		private bool ConfigureParsers(int maxLines, int maxChars, bool smartNewLines, bool fillWithEmptyLines, bool smartDetectionDot, bool smartDetectionQuestionMark, bool smartDetectionExclamationMark, bool smartDetectionDotdotdot)
		{
			CueParser audioParser = CueParser.Create("Audio");
			TextParser textParser = (TextParser)CueParser.Create("Text");

			textParser.MaxLinesPerCue = maxLines;
			textParser.MaxCharsPerLine = maxChars;
			textParser.SmartNewLines = smartNewLines;
			textParser.FillWithEmptyLines = fillWithEmptyLines;

			// Each mark is stored backslash-escaped, as in a regular expression pattern. The
			// ellipsis option adds both the three-dot sequence and the single ellipsis character,
			// and with every option off the list stays empty.
			textParser.CueEndDetectionStrings = new List<string>();
			if (smartDetectionDot)
				textParser.CueEndDetectionStrings.Add("\\.");

			if (smartDetectionQuestionMark)
				textParser.CueEndDetectionStrings.Add("\\?");

			if (smartDetectionExclamationMark)
				textParser.CueEndDetectionStrings.Add("\\!");

			if (smartDetectionDotdotdot)
			{
				textParser.CueEndDetectionStrings.Add(@"\.\.\.");
				textParser.CueEndDetectionStrings.Add("…");
			}

			parsers.Add(audioParser);
			parsers.Add(textParser);

			return true;
		}

		private bool Run()
		{
			// Change region and culture
			Culture.Change();

			ReadFile();

			// Holds the text of the latest #! line until ParseLine gives it to the first cue of
			// the next handled line and clears it.
			string comment = string.Empty;

			for (int i = 0; i < lines.Count; i++)
			{
				// Cancelación del trabajo:
				if (worker.CancellationPending)
					break;

				// Trims the line:
				string line = lines[i].Trim();

				// Blank lines continue before the progress step, so they never trigger a report.
				if (string.IsNullOrEmpty(line))
					continue;

				// Comments:
				if (line.StartsWith("#!"))
				{
					comment = ParseComment(line);
				}
				else
				{
					// Handles the line by its type:
					ParseLine(line, ref comment);
				}

				// Report the work done in each five percent.
				int percentage = ((i + 1) * 100 / lines.Count);
				// For example, with 40 lines, i = 1 gives 2 * 100 / 40 = 5 and is reported, while
				// i = 2 gives 7 and is not.
				if (percentage % 5 == 0)
				{
					worker.ReportProgress(percentage);
					System.Threading.Thread.Sleep(20);
				}
			}

			// Cancelación del trabajo:
			if (worker.CancellationPending)
				return false;

			worker.ReportProgress(100);

			System.Threading.Thread.Sleep(1500);
			return true;
		}

		private void ReadFile()
		{
			// Read the lines in the appropriate format.
			lines = new List<string>();

			Encoding encoding = new EncodingDetector(filename).Detect();

			using (StreamReader reader = new StreamReader(filename, encoding))
			{
				while (!reader.EndOfStream)
				{
					string line = reader.ReadLine();
					lines.Add(line);
				}
			}
		}

		private string ParseComment(string line)
		{
			// Drops the two-character #! marker. Longer texts keep their first 75 characters plus
			// "...", so an 80-character comment becomes 78 characters.
			string comment = line.Substring(2).Trim();

			// max 75 chars for a comment length to fit column width.
			if (comment.Length > 75)
			{
				comment = comment.Substring(0, 75) + "...";
			}

			return comment;
		}

		private void ParseLine(string line, ref string comment)
		{
			// Cue type detection:
			string type = GetCueType(line);

			// With no matching parser the method returns before the reset at its end, so a pending
			// comment carries over to the next line.
			CueParser parser = parsers.FirstOrDefault(p => p.CueType == type);
			if (parser == null)
			{
				return;
			}

			// Parsea la línea y editar sino se logra parsear correctamente.
			do
			{
				// A null result means the line failed to parse; on success only the first cue gets
				// the comment, and all cues are appended in order.
				IList<Cue> cues = parser.Parse(line);

				if (cues != null)
				{
					cues.First().Comment = comment;

					foreach (var cue in cues)
					{
						prjmgr.Project.Track.Add(cue);
					}
					break;
				}

				// A failed line reopens EditingForm with its current text. The loop ends on
				// success, once editing has been stopped, or when the form is cancelled, and in
				// the last two cases the line is dropped.
				if (!editEntries)
				{
					break;
				}

			} while (EditLine(ref line));

			// reset for next line
			comment = string.Empty;
		}

		private string GetCueType(string line)
		{
			// Only lines starting with #audio go to the audio parser; every other line is treated
			// as text.
			if (line.StartsWith("#audio"))
				return "Audio";

			return "Text";
		}

		private bool EditLine(ref string line)
		{
			using (var form = new EditingForm
			{
				EntryValue = line,
				StartPosition = FormStartPosition.CenterParent
			})
			{
				var result = form.ShowDialog();

				// Stop is read before the result, so a stop request disables editing for later
				// lines even when the current edit is accepted.
				if (form.Stop)
					editEntries = false;

				if (result != DialogResult.OK)
					return false;

				line = form.EntryValue;
				return true;
			}
		}
	}
}
