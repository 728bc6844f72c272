/*
 * Pages of the stage card's cState controller.
 */
public enum CardState
{
    LOCK,
    UNPLAY,
    ALREADY_PLAY,
    GUIDE,
    SUPER_CLEAR,
}
