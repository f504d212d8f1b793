// Stand-in for the engine's ad service (the ad network is not available here): an ad is ready unless the host says otherwise, showing one shows nothing, records the placement and answers with the result the host chose.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Host side: whether IsReady answers true (for every placement).</summary>
        public static bool ready = true;

        /// <summary>Host side: the result the viewer gives to the next shown ads.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        /// <summary>Host side: the placements shown so far, in order.</summary>
        public static readonly List<string> shown = new List<string>();

        public static bool IsReady(string placementId)
        {
            return ready;
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            shown.Add(placementId);
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(nextResult);
            }
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
