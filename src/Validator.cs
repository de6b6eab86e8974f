namespace Norvovex
{
	/// <summary>
	/// Checks one object of the model and keeps the result of the last check.
	/// </summary>
	public abstract class Validator
	{
		protected Validator()
		{
			this.Result = ValidationResult.Ok;
			this.Message = string.Empty;
		}

		public object Target { get; internal set; }
		public ValidationResult Result { get; protected set; }
		public string Message { get; protected set; }
		public object Value { get; protected set; }

		/// <summary>
		/// Starts from Ok with no message, so a check that finds nothing reports Ok.
		/// </summary>
		public void Validate()
		{
			this.Result = ValidationResult.Ok;
			this.Message = string.Empty;
			this.Value = null;
			this.OnValidate();
		}

		protected abstract void OnValidate();
	}
}
