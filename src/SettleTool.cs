/// <summary>
/// Rates a run time against the stage thresholds, where lower is better: with 3S/2S/S limits of
/// 30/40/50, 35 s gives 3, 60 s gives 1, and a null template gives 0.
/// </summary>
public class SettleTool
{
    public static uint GetEvaluationStar(StageTemplet stageTplt, float gameTime)
    {
        if (stageTplt == null)
        {
            return 0;
        }

        if (gameTime <= stageTplt.rating3STime)
        {
            return 4;
        }
        else if (gameTime <= stageTplt.rating2STime)
        {
            return 3;
        }
        else if (gameTime <= stageTplt.ratingSTime)
        {
            return 2;
        }
        return 1;
    }
}
