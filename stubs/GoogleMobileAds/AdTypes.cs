// Stand-in for Google Mobile Ads: the two types that the game's ad client interfaces name.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }
}
