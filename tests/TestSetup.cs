using Xunit;

// The program keeps its managers as singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What Program.Main sets up before its first window. Tests that open one call Start.
/// </summary>
static class TestProgram
{
    static TestProgram()
    {
        Norvovex.CultureManager.Initialize();
        Norvovex.Components.InterfaceModeController.Initialize();
    }

    public static void Start()
    {
    }
}
