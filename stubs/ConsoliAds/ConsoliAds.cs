// Stand-in for the ConsoliAds ads SDK; not its code. Shows no ad: each call prints one line.
public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        System.Console.WriteLine("ConsoliAds ShowInterstitial " + sceneIndex);
    }

    public void ShowBanner(int sceneIndex)
    {
        System.Console.WriteLine("ConsoliAds ShowBanner " + sceneIndex);
    }

    public void HideBanner()
    {
        System.Console.WriteLine("ConsoliAds HideBanner");
    }
}
