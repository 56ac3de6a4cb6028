/*
 * Lists level goal kinds with explicit values 0 to 47. An explicit number fixes each value, so
 * moving a line keeps the number the same.
 */
namespace FendeNor.Amy.Core
{
	public enum CollectGoal
	{
		/// <summary>
		/// Zero is BlueCube, so an unset CollectGoal field reads as a blue cube goal, not as no
		/// goal.
		/// </summary>
		BlueCube = 0,
		RedCube = 1,
		YellowCube = 2,
		PurpleCube = 3,
		OrangeCube = 4,
		GreeenCube = 5,
		BlueLegoBlock = 6,
		RedLegoBlock = 7,
		YellowLegoBlock = 8,
		PurpleLegoBlock = 9,
		OrangeLegoBlock = 10,
		GreenLegoBlock = 11,
		Waffle = 12,
		Cinnamon = 13,
		ColorLegoBlock = 14,
		MoveBomb = 15,
		TimeBlock = 16,
		BeachBall = 17,
		EasterEgg = 18,
		Pumpkin = 19,
		Bowling = 20,
		ColorBowling = 21,
		GiftItem = 22,
		Lego = 23,
		Rotor = 24,
		Bucket = 25,
		Tnt = 26,
		Ice = 27,
		Piggy = 28,
		MetalLego = 29,
		PinWheel = 30,
		MagicHat = 31,
		ColorChangingCubeGoalYellow = 32,
		ColorChangingCubeGoalRed = 33,
		ColorChangingCubeGoalBlue = 34,
		ColorChangingCubeGoalGreen = 35,
		ColorChangingCubeGoalPurple = 36,
		ColorChangingCubeGoalOrange = 37,
		Toast = 38,
		CandyJar = 39,
		Heart = 40,
		gold = 41,
		diamond = 42,
		ToysCabinet = 43,
		BigWinItem = 44,
		TimeUp = 45,
		Ufo = 46,
		/// <summary>
		/// None is the last value, 47, and must be assigned explicitly.
		/// </summary>
		None = 47
	}
}
