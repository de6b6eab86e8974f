using System.Linq;
using Norvovex.Properties;

namespace Norvovex
{
	/// <summary>
	/// Checks the cue's times and lines, then its contents, and reports the worst finding.
	/// </summary>
	public class CueValidator : Validator
	{
		protected override void OnValidate()
		{
			var cue = (Cue)this.Target;

			if (cue.End < cue.Start)
			{
				this.Report(ValidationResult.Error, Resources.Cue_Time_Error);
				return;
			}

			var text = cue as TextCue;
			if (text != null)
			{
				for (int i = 0; i < text.Count; i++)
				{
					if (text[i].Speaker == null)
					{
						this.Report(ValidationResult.Error, string.Format(Resources.Caption_Line_Format, i + 1, Resources.Line_Speaker_Empty));
						return;
					}
				}
			}

			foreach (var content in cue.Contents)
			{
				content.Validator.Validate();
				if (content.Validator.Result > this.Result)
				{
					this.Report(content.Validator.Result, content.Validator.Message);
					this.Value = content.Validator.Value;
				}
			}

			if (this.Result != ValidationResult.Ok || text == null)
				return;

			foreach (TextContent content in text.Contents)
			{
				var empty = content.ToList().FindIndex(l => string.IsNullOrWhiteSpace(l.Text));
				if (empty >= 0)
				{
					this.Report(ValidationResult.Warning, string.Format(Resources.Caption_Line_Format, empty + 1, Resources.LineContent_Text_Empty));
					return;
				}
			}
		}

		void Report(ValidationResult result, string message)
		{
			this.Result = result;
			this.Message = message;
		}
	}
}
