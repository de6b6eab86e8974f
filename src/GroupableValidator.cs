using System;
using System.Linq;
using Norvovex.Properties;

namespace Norvovex
{
	/// <summary>
	/// An item needs an id that no other item of its group has, whatever the case.
	/// </summary>
	public class GroupableValidator : Validator
	{
		protected override void OnValidate()
		{
			var target = (Groupable)this.Target;

			if (string.IsNullOrWhiteSpace(target.Id))
			{
				this.Report(target, Resources.Language_Id_Empty, Resources.Region_Id_Empty,
					Resources.Speaker_Id_Empty, Resources.Style_Id_Empty);
				return;
			}

			var group = target.Group;
			if (group == null)
				return;

			var duplicated = group.Cast<Groupable>().Any(g => g != target && g != target.Source &&
				string.Equals(g.Id, target.Id, StringComparison.OrdinalIgnoreCase));
			if (duplicated)
			{
				this.Report(target, Resources.Language_Id_Duplicated, Resources.Region_Id_Duplicated,
					Resources.Speaker_Id_Duplicated, Resources.Style_Id_Duplicated);
			}
		}

		/// <summary>
		/// Property sets have no message of their own and are not reported.
		/// </summary>
		void Report(Groupable target, string language, string region, string speaker, string style)
		{
			var message = target is Language ? language : target is Region ? region :
				target is Speaker ? speaker : target is Style ? style : null;
			if (message == null)
				return;

			this.Result = ValidationResult.Error;
			this.Message = message;
		}
	}
}
