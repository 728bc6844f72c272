/*
 * Runner ids, as PlayerTempletData numbers them.
 */
public enum PLAYER_ID
{
    CHICKEN = 2,        // 七日签到奖励
    MACAW = 3,
    HULKING = 4,
    LITTLE_WITCH = 5,
}
