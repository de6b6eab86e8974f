using System.Linq;
using Norvovex;
using Xunit;

public class CoreModelTests
{
    [Fact]
    public void NewProjectHasDefaultGroups()
    {
        var project = TestProject.New();
        Assert.Single(project.Languages);
        Assert.Single(project.Regions);
        Assert.Single(project.Styles);
        Assert.Single(project.Speakers);
        Assert.Same(project.Styles.Default, project.Speakers.Default.MainStyle);
    }
}
