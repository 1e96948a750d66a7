/// <summary>
/// An enum for Zone type.
/// </summary>
public enum ADCVideoZoneType {
	/// <summary>
	/// Values are set explicitly, so reordering members won't change them.
	/// </summary>
	None		 = 0,
	Interstitial = 1,
	V4VC		 = 2,
}
