// Stand-in for the ad script: there is no ad service here, so the banner is only said to be gone.
public static class AdmobScript
{
    public static void DestroyBanner()
    {
        System.Console.WriteLine("ad banner destroyed");
    }
}
