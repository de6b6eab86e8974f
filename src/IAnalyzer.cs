namespace Norvovex
{
	/// <summary>
	/// Computes statistics of a track for one language.
	/// </summary>
	public interface IAnalyzer
	{
		void Analyze(Language language);
		string GetReport();
	}
}
