/// <summary>
/// Members hold fixed ids, not positions. Their order in the list is free, but each number must
/// stay as written. pay_mobile, at 100001, is the largest.
/// </summary>
public enum payTypes
{
	none = 0,
	/// <summary>
	/// 微信支付
	/// </summary>
	pay_weichat = 79,

	    /// <summary>
    /// qq钱包支付, (这是最新的3.3.4sdk要求的ID)
    /// </summary>
	pay_airpay = 31,
	/// <summary>
	/// 百度支付
	/// </summary>
	pay_baidu = 55,
	/// <summary>
	/// 华为支付
	/// </summary>
	pay_huawei = 73,
	/// <summary>
	/// 移动支付
	/// </summary>
	pay_mobile = 100001,
	/// <summary>
	/// 小米支付
	/// </summary>
	pay_xiaomi = 50,
	/// <summary>
	/// 应用宝支付
	/// </summary>
	pay_yingyongbao = 64,
	/// <summary>
	/// oppo支付
	/// </summary>
	pay_oppo = 59,
	/// <summary>
	/// 安智支付
	/// </summary>
	pay_anzhi = 60,
	/// <summary>
	/// vivo支付
	/// </summary>
	pay_vivo = 61,
	/// <summary>
	/// ucpay
	/// </summary>
	pay_ucpay = 38,
	/// <summary>
	/// 360 sdk支付
	/// </summary>
	pay_360pay = 133,
	/// <summary>
	/// 豌豆荚支付
	/// </summary>
	pay_wandoujia = 57,

	/// <summary>
	/// 爱贝支付
	/// </summary>
	pay_aibei = 67,

	pay_airpay_quick = 157,
	pay_gionne = 187
}

/// <summary>
/// Numbers are set by hand and not in order. PaymentConfig 8 comes before 7 and 6, so a new key
/// needs a number that is not already taken.
/// </summary>
public enum IDSPlayerPrefsKeys
{
	PlayerPrefsKey_none					= 0,
	/// <summary>
	/// 玩家设置的支付类型
	/// </summary>
	PaymentConfig                       = 8,
	/// <summary>
	/// 缓存支付类型
	/// </summary>
	playerPrefsKey_cachePayType			= 7,
	/// <summary>
	/// 标记玩家已经设置了SDK支付方式，与执行过该方法setPayType设置哪种支付类型支付
	/// </summary>
	PlayerPrefsKey_paySetBySelf 		= 6,
    /// <summary>
    /// 1 to 5 follow the three payment keys listed above them.
    /// </summary>
    OpenCDKey 					= 1,
	OpenSocial					= 2,
	OpenShare					= 3,
	OpenSideMap                 = 4,
	/// <summary>
	/// 体验过的地图数
	/// </summary>
	OpenMapNum                  = 5,
	OfflinePay					= 9,
	Wheel 						= 10,
	WechatHeadUrl 				= 11,
	wechatAward 				= 12,
	DeviceName 					= 13,
	FriendNoteShowed			= 14,
	Approving 					= 15,
	Goverment 					= 16,
	SignDay						= 17,
	failed_try_num_ 	 		= 18,
	MaxLevelDefeatCount 		= 19,
	ContinuousThreeStarCount 	= 20,
	ContinuousCrossLevel	 	= 21,
	ShareAward 					= 22,
	ShareLinkEnabled			= 23,
	ShareDefeatLevel			= 24,
	WechatBinding				= 25,
	RecommondFriendCount		= 26,
	IosAdProgressStr 			= 27,//AdProgress片段,使用@切分
	SharePictureSeqNo 			= 28,//玩家分享图片序列号+用户id
	ShareNormalPicName 			= 29,//普通关卡分享图片名
	/// <summary>
	/// 即将失败的图
	/// </summary>
	ShareDefeatPicName 			= 30,//失败关卡分享图片名
	ShareLuckyCrossPicName 		= 31,//幸运过关关卡分享图片名
	ShareContinuousLuckyCrossPicName = 32,//连续幸运过关关卡分享图片名
	ShareFullStarCrossPicName 	= 33,//全星过关关卡分享图片名
	ShareRemainStepPicName 		= 34,//剩余步数分享图片名
	ShareWheelOfFortunePicName 	= 35,//获取幸运大转盘的分享图片名
	ShareLastStepPicName 		= 36,//用最后一步过关关卡分享图片名
	TencentLoginType 			= 37,//当前所处在腾讯哪个平台
	QQNumber 					= 38,//用户的QQ号
	Winner 						= 39,
	NewPlayerTaskUnlock 		= 40,
	NewPlayerTaskFinish			= 41,
	StartsReward				= 42,
	NewTaskPop					= 54,
	/// <summary>
	/// 过关领边框
	/// </summary>
	WinnerDailyLevelReward		= 43,
	/// <summary>
	/// 分享领边框
	/// </summary>
	WinnerDailyShareReward		= 44,
	/// <summary>
	/// 边框锁
	/// </summary>
	WinnerDailyLock				= 45,
	NewbieTask					= 46,
	/// <summary>防止NewPlayerTaskCache信息丢失，备份在本地</summary>
	NewPlayerTaskCacheData		= 47,
	/// <summary>防止NewPlayerTaskCache信息丢失，备份在本地</summary>
	NewPlayerTaskCacheProgress	= 48,
	serverAndLocalTimeSpan		= 49,
	StartRewardsOpenTipsCount	= 50,
	ShareFourstarPicName		= 51,
	NewTaskTips					= 52,
	FirstNewTaskTips			= 53,
	ShareFourstarlevelNo		= 55,
	SendGiftsReqDay				= 57,
	InviteIsFinised = 56,
	SendGiftsId					= 58,
	SendGiftsReward				= 59,
	OneYuan						= 60,
	LeleShare					= 61,//乐乐分享表
	OneYuanStatus				= 62,
	Invite						= 63,
	OPPOGiftsReqDay				= 64,
	OPPOGiftsGetNum				= 65,
	PreferectLiveConfig			= 66,
	ShareDate					= 67,
	ShareCount					= 69,
	ShareDisplayCount			= 68,
	ShareWeChatInvitePicName	= 70,
	ShareInviteAwardPicName		= 71,
	ShareLevelsDonePicName		= 74,
	ShareFiveLivePicName		= 73,
	ShareFiveStepPicName		= 72,
	/// <summary>
	/// ShareDayMax is 97, set apart from the share keys in the 70s around it.
	/// </summary>
	ShareDayMax = 97,
	ShareAmyGiftPicName 		= 75,
	ShareWinnerOverPicName 		= 76,
	ShareWinnerCountPicName		= 77,
	liveSharedThisDay			= 78,
	/// <summary>
	/// NewPlayerLottery is 92, well past its neighbours.
	/// </summary>
	NewPlayerLottery			= 92,
	/// <summary>
	/// 挑战礼包
	/// </summary>
	ChallengePack				= 98,
	WheelActivity				= 99,
	MyWheelHistory				= 100,
	GameBoosterTutorialTriggerNum = 101,
	/// <summary>在新的玩家播放radio后依据ID检验的电话绑定</summary>
	NewPlayerIDFromSDK			= 104,
	/// <summary>
	/// 绑定成功
	/// </summary>
	BindToPhoneSuccess			= 102,
	/// <summary>
	/// 手机绑定次数
	/// </summary>
	BindToPhoneCount			= 103,
	Binding						= 105,
	BindRwdRemind				= 112,
	BindTutorialMark			= 111,
	/// <summary>
	/// 节日优惠活动
	/// </summary>
	FestivalActivity			= 108,
	FestivalActivityLocalFlags	= 107,
	FestivalActivityPortalTime	= 109,
	FestivalActivityPortalLocalFlag	= 110,
	/// <summary>
	/// 领取最后一步爱心钻石的时间标记
	/// </summary>
	FestivalActivityRewardTime	= 106,
	/// <summary>
	/// The 88 to 96 group is listed after the 102 to 112 group.
	/// </summary>
	GiftMap						= 93,
	QQActivityUser				= 94,
	QQActivityOpen				= 95,
	QQActivityRewardTime		= 96,
	FirstClickMapAdVideo		= 88,
	ShowADEntrance				= 89,
	ShopSeqNo					= 90,
	ShopMallStr					= 91,
	/// <summary>
	/// 是否显示无限体力的商店
	/// </summary>
	StoreUnlimitedLives			= 87,
	/// <summary>
	/// 分享过关卡序列
	/// </summary>
	ShareDefaultPicName         = 86,
	/// <summary>
	/// 失败次数，主要为分享，暂没用到
	/// </summary>
	LevelFailedNum              = 85,
	/// <summary>
	/// 每个级别分享上限
	/// </summary>
	ShareMaxCount               = 84,
	/// <summary>
	/// 每个级别分享次数
	/// </summary>
	ShareDisplayMaxCount        = 83,
	showShareRelive				= 80,
	/// <summary>
	/// 优惠活动参数，只在过当前ab当前级别生效。主要是UsedReliveNum 基础次数，以及显示的几率
	/// </summary>
	FavorableReliveConfig		= 82,
	/// <summary>
	/// 优惠活动存在的玩家Key，显示一次后直接删除保留
	/// </summary>
	FavorableEveryDay			= 81,
	/// <summary>
	/// 79 ends the run going down from 87 to 79 above.
	/// </summary>
	livePreferectBuyNum			= 79,

	/// <summary>
	/// 113 and 114 follow 112, used by BindRwdRemind.
	/// </summary>
	SunLightSdk 				= 113,
	HasSunLightSdk  			= 114,


	/// <summary>
	/// 是否订阅IAP
	/// </summary>
	SubscriptionIOS             = 115,//IOS订阅开关
}
