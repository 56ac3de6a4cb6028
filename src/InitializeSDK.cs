/// <summary>
/// Values are written from 0 to 17, so each one keeps its number when members move.
/// </summary>
public enum FunctionType
{
    none = 0,
	Friend = 1,//关之于
	Package = 2,//礼包
	Sign = 3,//签到
	WeChat = 4,//微信红包
	Shop = 5,//商店
	QHB = 6,//分享
	ZBS = 7,//转盘
	Diamond = 8,//钻石
	Lives = 9,//体力
	DrillLimit = 10,//钻头
	TrainLimit = 11,//火车
	VacuumLinit = 12,//吸尘器
	ColorBucket = 13,//调色桶
	ColorBrush = 14,//画笔
	SendGifts = 15,
	StarsRewards = 16,
	Invite = 17
}
/// <summary>
/// Failure is 1 and DiamondIsLessThanRequired is 2, counting on from Success = 0.
/// </summary>
public enum GiftPackErrorCode
{
	Success = 0,
	Failure,//购买失败
	DiamondIsLessThanRequired,//钻石不足
}

/// <summary>
/// Only None is explicit. The rest count up, so FestivalActivity1 is 9 and FestivalActivity10 is
/// 18.
/// </summary>
public enum StatusType
{
	None = 0,
	SendGiftsGetted,
	OneYuanShop,
	OPPOBoon,
	liveSharedThisDay,
	NewPlayerLottery,

	ChallengePack1,
	ChallengePack2,
	ChallengePack3,
	FestivalActivity1,
	FestivalActivity2,
	FestivalActivity3,
	FestivalActivity4,
	FestivalActivity5,
	FestivalActivity6,
	FestivalActivity7,
	FestivalActivity8,
	FestivalActivity9,
	FestivalActivity10
}
