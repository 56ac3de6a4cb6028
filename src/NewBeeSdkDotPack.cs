/// <summary>
/// Activity child types numbered 0 to 6, and activity types numbered from none 0 to freePowerAct 7.
/// </summary>
public enum ActChildTypes {
    hisFristRecharge = 0,
    totalRecharge = 1,
    actFristRecharge = 2,
    singleRecharge = 3,
    collect = 4,
    compound = 5,
    consume = 6
}

public enum ActivitiesTypes {
    none = 0,
    rechargeAct = 1,
    taskAct = 2,
    passAct = 3,
    loginAct = 4,
    jumpAct = 5,
    inviteAct = 6,
    freePowerAct = 7 //精力领取1
}
