// Job 29: GM instructions (GMInstructionManager over the console plug-in's base handler).
using Xunit;

public class Job29Tests
{
    [Fact]
    public void Job29_AnInstructionNoHandlerKnowsIsNotHandled()
    {
        Assert.False(GMInstructionManager.inst.GMInstructionHandle("gold 100"));
    }
}
