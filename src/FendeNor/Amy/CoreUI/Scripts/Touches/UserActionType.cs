/*
 * Touch action kinds. Only None is numbered, so the rest run from 1 to 13 in listed order, ending
 * at MapGiftEventChestOver.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Touches
{
    public enum UserActionType
    {
        None = 0,
        BlockHit,
        BlockOver,
        BlockOverMove,
        BoosterHit,
        BoosterDragged,
        BoosterDropped,
        EpisodeLock,
        Empty,
        OutOfSettingsTouched,
        MoreBtnHit,
        MoreBtnOver,
        MapGiftEventChestHit,
        MapGiftEventChestOver
    }
}
