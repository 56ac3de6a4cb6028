/// <summary>
/// Ad placement positions, implicitly numbered from none = 0 to ad_shop = 5.
/// </summary>
public enum IOSADpos
{
	none,
	ad_addLive,
	ad_relive,
	ad_lucky,
	ad_mainmenu,
	ad_shop
}
