/*
 * Holds global values that any code can reassign at run time: two shared colours and materials, a
 * cross-game flag, and coin rewards for ratings, achievements and the seven-day rewards. Rating
 * coins rise from 50 for A to 300 for SSS. Achievement coins rise in steps of 50.
 */
using UnityEngine;

public class GameDefine
{
    public static Color colorA;
    public static Color colorB;
    public static Material matA;
    public static Material matB;

	public static bool isCrossGame;

    #region 评级金币奖励 评级后的金币奖励

    // a 50
    // s 100
    // ss 200
    // sss 300
    public static int ratingA_Coins = 50;
	public static int ratingS_Coins = 100;
    public static int ratingSS_Coins = 200;
    public static int ratingSSS_Coins = 300;

    // 成就奖励金币 
    public static int achieve1_Coins = 50;
    public static int achieve2_Coins = 100;
    public static int achieve3_Coins = 150;

    public static int sevenReward1 = 500;
    public static int sevenReward2 = 5;

    public static int sevenReward3 = 1000;
    public static int sevenReward4 = 10;

    public static int sevenReward5 = 2000;
    public static int sevenReward6 = 20;

    #endregion
}
