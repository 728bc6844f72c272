/*
 * Copies colors, materials and a flag set in the inspector into static GameDefine fields, sharing
 * them with other scripts.
 */
using UnityEngine;

public class ColorInit : MonoBehaviour
{
    [Header("大小球颜色")]
    public Color colorA;
    public Color colorB;
    
    [Header("大小球颜色")]
    public Material matA;
    public Material matB;
    
    [Header("是否跨蓝双打")]
    public bool isCrossGame;

    /// <summary>
    /// Unity calls Awake before Start, so Start methods that read GameDefine already see these
    /// values.
    /// </summary>
    void Awake()
    {
        GameDefine.colorA = colorA;
        GameDefine.colorB = colorB;
        GameDefine.matA = matA;
        GameDefine.matB = matB;
        GameDefine.isCrossGame = isCrossGame;
    }
}
