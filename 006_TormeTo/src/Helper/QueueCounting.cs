/*
 * Metric labels for queue counting; each static property returns a Metrics_ group member of
 * Language.Resources.Language, read fresh on every access.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static and stateless; all five members read from the Metrics_ group.
    /// </summary>
    public static class QueueCounting
    {
        public static string QueueCounting_LongestQueue { get { return Language.Resources.Language.Metrics_LongestQueue; } }
        public static string QueueCounting_LongestWaitingTime { get { return Language.Resources.Language.Metrics_LongestWaitingTime; } }
        public static string QueueCounting_AverageQueueTime { get { return Language.Resources.Language.Metrics_AverageQueueTime; } }
        public static string QueueCounting_BelowQueueThreshold{ get { return Language.Resources.Language.Metrics_BelowQueueThreshold; } }
        public static string QueueCounting_DailyQueueDistribution { get { return Language.Resources.Language.Metrics_DailyQueueDistribution; } }
    }
}
