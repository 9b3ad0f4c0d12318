// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network here, so no ad is
// supported and every video reports Failed to its callback at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported => false;
        public static void Initialize(string gameId) { }
        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(ShowResult.Failed);
    }
}
