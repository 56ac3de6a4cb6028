/// <summary>
/// Counter kinds from none 0 to attrcount_free_relive 5, with max implicitly 6; DataRand below
/// groups four ints.
/// </summary>
public enum EnumAttrcount
{
	none = 0,
	attrcount_ad_addLive = 1,
	attrcount_ad_addMove = 2,
	attrcount_ad_mainMenu = 3,
	attrcount_ad_lucky = 4,
	attrcount_free_relive = 5,
	max
}

public struct DataRand
{
	public int rand1;
	public int rand2;
	public int rand3;
	public int rand4;
}
