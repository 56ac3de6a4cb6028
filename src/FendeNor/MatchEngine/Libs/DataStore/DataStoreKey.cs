/*
 * Keys for values held by IDataService. Each key has an explicit number, and the list is sorted by
 * name rather than by number, so the number alone defines a key; moving a line changes nothing,
 * while changing a number makes it a different key. The values in use are 1 to 37, 100 to 121 and
 * 131 to 133.
 */
namespace FendeNor.MatchEngine.Libs.DataStore
{
    public enum DataStoreKey
    {
        /// <summary>
        /// No key is zero, so default(DataStoreKey) matches no named key.
        /// </summary>
        ABGroupId = 22,
        ActivitiesListCache = 119,
        ActivitiesListCacheMD5 = 120,
        ActivitiesProgress = 118,
        BackendIntegrationData = 13,
        Balance = 3,

        BoosterGifts = 24,
        Boosters = 9,

        /// <summary>
        /// The booster time keys do not follow BoosterType order. Vacuum is 110 and Rotor 111
        /// (BoosterType 0 and 1), but Tnt is 112 while BoosterType Tnt is 4, so 110 plus a
        /// BoosterType number does not give the matching key. Reset and Plus3 are 132 and 133.
        /// </summary>
        BoosterTimeBucket = 113,
        BoosterTimeDrill = 114,
        BoosterTimePaintbrush = 115,
        BoosterTimePlus3 = 133,
        BoosterTimePuzzleCube = 117,
        BoosterTimeReset = 132,
        BoosterTimeRotor = 111,
        BoosterTimeRotorItem = 116,
        BoosterTimeTnt = 112,
        BoosterTimeVacuum = 110,

        CoinsData = 26,
        ConnetTime = 102,

        EGO_TEST = 37,
        EnableNotifications = 34,
        EpisodeCompleted = 10,

        FacebookId = 14,
        FacebookIdLastUser = 33,
        FacebookLogoutFlag = 28,
        FirstPlayFlag = 4,
        ForceGooglePlayLoginFlag = 29,
        FortuneWheelTutorialShowed = 27,
        FreePowerTime = 104,

        GameStats = 109,

        IsDataDirty = 101,
        IsPayer = 36,

        Language = 11,
        LEVEL1 = 16,           
        LEVEL11 = 18,           
        LEVEL27 = 19,           
        LEVEL29 = 20,          
        LEVEL7 = 17,          
        Lives = 8,      
        LoadLocaleEnabled = 30,
        MaxMapLevel = 7,
        MuteMusic = 2,
        MuteSound = 1,

        NewBalance = 35,
        NewGold = 105,
        Notification24Hour = 15,
        OffLineFriendData = 107,
        OldUser = 25,

        PlayerData = 108,
        PlayerID = 100,

        RateUsCancelCount = 31,
        RateUsConfirmed = 32,
        Receipts = 23,
        SinaData = 103,

        ToysCabinetData = 106,
        Tutorials = 12,

        UnlimitedLives = 131,
        UserEpisodeData = 6,
        UserLevelData = 5,
        Version = 21,
        WeekRewardDataList = 121,
    }
}
