// Stand-in for the Adunion ad SDK's Unity bridge: each request is printed and no ad is shown.
using System;

public class AdunionUnityIns
{
	public static readonly AdunionUnityIns Instance = new AdunionUnityIns();

	public void InitAdunionInsCs() { Console.WriteLine("Ads: InitAdunionInsCs() (stand-in, no ads)"); }
	public void ShowFullScreenAdCs(string placement) { Console.WriteLine("Ads: ShowFullScreenAdCs(\"" + placement + "\") (stand-in, no ad shown)"); }
	public void ShowBannerAdCs(int position) { Console.WriteLine("Ads: ShowBannerAdCs(" + position + ") (stand-in, no ad shown)"); }
}
