/*
 * Stage data record: world and stage ids, scene, title and background names, item counts, three
 * finish-time thresholds and the achieve points needed.
 */
using UnityEngine;

public class StageTemplet {
    public uint worldType;
    public uint stageId;
    public string sceneFileName;
    public string title;
    public string imgBg;
    public int flagNum;
    public int sphereNum;
    /// <summary>
    /// Times in the table shrink from S to SS to SSS, and a finish must be strictly below each one
    /// to earn it.
    /// </summary>
    public float ratingSTime;
    public float rating2STime;
    public float rating3STime;
    public bool isNoChange;
    public uint needAchievePoint;

    public StageTemplet(uint worldType, uint stageId, string sceneFileName, string title, string imgBg, int flagNum, int sphereNum, float ratingSTime, float rating2STime, float rating3STime, uint needAchievePoint)
    {
        this.worldType = worldType;
        this.stageId = stageId;
        this.sceneFileName = sceneFileName;
        this.title = title;
        this.imgBg = imgBg;
        this.flagNum = flagNum;
        this.sphereNum = sphereNum;
        this.ratingSTime = ratingSTime;
        this.rating2STime = rating2STime;
        this.rating3STime = rating3STime;
        // Always true here, so every non-guide stage gets the colour goal.
        this.isNoChange = true;
        this.needAchievePoint = needAchievePoint;
    }
}
