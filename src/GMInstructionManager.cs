/*
 * Singleton GM command handler that adds no commands itself: every instruction goes to the base
 * handler, and its true result means the instruction was handled.
 */
using UnityEngine;
using FairyGUI;
using GMInstance;

public class GMInstructionManager : GMInstructionManagerBase
{
    private static readonly GMInstructionManager _inst = new GMInstructionManager();
    public static GMInstructionManager inst {
        get { return _inst; }
    }

    #region Constructor
    /// <summary>
    /// Private so _inst stays the only instance.
    /// </summary>
    private GMInstructionManager()
    {
    }
    #endregion Constructor
    public override bool GMInstructionHandle(string gmInstruction)
    {
        if (base.GMInstructionHandle(gmInstruction)) { return true; }
        
        return false;
    }
}
