/*
 * Stand-in for the GM console plug-in's base handler: it handles no instruction of its own.
 */
namespace GMInstance
{
    public class GMInstructionManagerBase
    {
        public virtual bool GMInstructionHandle(string gmInstruction)
        {
            return false;
        }
    }
}
