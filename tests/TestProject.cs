using Norvovex;

/// <summary>
/// Opens a fresh project through ProjectManager, as the program does.
/// </summary>
static class TestProject
{
    public static Project New()
    {
        ProjectManager.Instance.DisposeProject();
        ProjectManager.Instance.CreateProject(false);
        return ProjectManager.Instance.Project;
    }
}
