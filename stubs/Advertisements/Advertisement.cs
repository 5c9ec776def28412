// Plain stand-in for Unity Ads (UnityEngine.Advertisements): every placement is ready, and a shown
// rewarded video only prints a line and hands Advertisement.result to the callback.

using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // Test hook: the result every Show hands back. Finished unless a test sets another
        // (Skipped or Failed); nothing in the game or the start changes it.
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Rewarded video shown: " + placementId);
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }
    }
}
