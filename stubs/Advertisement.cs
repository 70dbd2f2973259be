// Stand-in for the Unity Ads service: shows no ad; each call is counted for the host to report.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Engine.Ads++;
    }
}
