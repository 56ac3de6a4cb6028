/// <summary>
/// Two orientations, implicitly numbered Portrait 0 and LandScape 1.
/// </summary>
public enum UniWebViewOrientation {
	Portrait,
	LandScape
}
