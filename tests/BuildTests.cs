using Xunit;

public class BuildTests
{
    [Fact]
    public void TestRunnerRunsUnderMono()
    {
        Assert.NotNull(System.Type.GetType("Mono.Runtime"));
    }
}
