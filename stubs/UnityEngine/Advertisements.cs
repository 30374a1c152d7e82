// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is ready unless a test says not,
// and showing one only prints that it was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready = true;
        public static bool IsReady() { return ready; }
        public static void Show() { System.Console.WriteLine("Advertisement: an ad was shown"); }
    }
}
