namespace Norvovex.Utils
{
    /// <summary>
    /// How serious an incident is, least first.
    /// </summary>
    internal enum IncidentLevel
    {
        Info,
        Warning,
        Error
    }
}
