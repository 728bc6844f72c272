/*
 * Runner data record: one row per runner with display text, prefab and smoke effect names, a world
 * value and bonus values.
 */
using UnityEngine;

public class PlayerTemplet
{
    public int id;

    public string szName;

    public string prefabName;

    /// <summary>
    /// Takes WorldType values, e.g. NONE or BRAZIL in the data table.
    /// </summary>
    public uint speedUpWorld;

    public float jumpAdd;

    public float landSpeedUp;

    public int autoColorCount;

    public string szSmoke;

    public string szDetail;

    public PlayerTemplet(int id, string szName, string prefabName, uint speedUpWorld, float jumpAdd, float landSpeedUp, int autoColorCount, string smoke, string detail)
    {
        this.id = id;
        this.szName = szName;
        this.prefabName = prefabName;
        this.speedUpWorld = speedUpWorld;
        this.jumpAdd = jumpAdd;
        this.landSpeedUp = landSpeedUp;
        this.autoColorCount = autoColorCount;
        this.szSmoke = smoke;
        this.szDetail = detail;
    }
}
