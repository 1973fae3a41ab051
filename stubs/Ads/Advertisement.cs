// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is ever ready; Show answers Failed.
// Only a test's own call may set TestReady / TestResult (the game and host never do).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool TestReady;
        public static ShowResult? TestResult;

        public static bool IsReady(string placementId = null) { return TestReady; }

        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(TestResult ?? ShowResult.Failed);
        }
    }
}
