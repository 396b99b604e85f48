// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: an ad is
// ready once the service is initialised, showing one prints a line and uses it up, and the next is
// ready after 30 s of game time.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static float readyAt = float.MaxValue;

        public static void Initialize(string gameId, bool testMode)
        {
            readyAt = Time.time;
            Debug.Log("ad: Unity Ads initialised for " + gameId + (testMode ? " in test mode" : ""));
        }

        public static bool IsReady() => Time.time >= readyAt;

        public static void Show()
        {
            if (!IsReady())
                return;
            readyAt = Time.time + 30;
            Debug.Log("ad: Unity ad shown");
        }
    }
}
