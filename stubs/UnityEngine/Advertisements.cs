// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is ready unless a test says not,
// and showing one prints that it was shown, then reports its result to the resultCallback
// (Finished unless a test says otherwise).
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;
        public static bool IsReady() { return ready; }
        public static void Show(ShowOptions showOptions)
        {
            System.Console.WriteLine("Advertisement: an ad was shown");
            if (showOptions.resultCallback != null) showOptions.resultCallback(result);
        }
    }
}
