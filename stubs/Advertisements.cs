// Stand-in for the ad service (UnityEngine.Advertisements): no ad is served here. Show answers Failed
// before Initialize, else what the viewer does with the ad: Finished, unless the host says otherwise.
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
        public static bool isInitialized { get; private set; }

        // Host side: how the viewer treats the next ad shown.
        public static ShowResult Next_Result = ShowResult.Finished;

        public static void Initialize (string gameId) { isInitialized = true; }

        public static void Show (string placementId, ShowOptions showOptions)
        {
            ShowResult result = isInitialized ? Next_Result : ShowResult.Failed;
            Next_Result = ShowResult.Finished;
            showOptions.resultCallback (result);
        }
    }
}
