/*
 * Keys for per-turn context values. Only SelectedBlockSpace is numbered (zero), so the rest run
 * from 1 to 22 in listed order, ending at ValidUserMove, and inserting a key renumbers every later
 * key.
 */
namespace FendeNor.Amy.Core.GameHandlers
{
    public enum TurnSessionContextKeys
    {
        SelectedBlockSpace = 0,
        LostCondition,
        GameWon,
        GameEndAi,
        VacuumBoosterUsedAt,
        RotorBoosterUsedAt,
        TntBoosterUsedAt,
        BucketBoosterUsedAt,
        DrillBoosterUsedAt,
        EffectedBlockspaces,
        AroundExplodedTntBlockspaces,
        OnExplodedRotorRowBlockspaces,
        LatestUserTouchTimestamp,
        FirstTimeTurn,
        SubQueueGenerated,
        BoardEdited,        
        UserMakedAMove,
        IceDestroyed,
        FakeUserMove,
        GiftBlocks,
        ToyRescued,
        DrillAnimQueue,
        ValidUserMove
    }
}
