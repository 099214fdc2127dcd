/*
 * Gives sales and visitor metric labels to callers through static properties. Each is an
 * expression-bodied getter that reads the matching Language.Resources.Language member afresh on
 * every access, so the class holds no state and needs no initialization order.
 */
using System.Web;

namespace TormeTo.Helper
{
    public static class LanguageMetrics
    {
        public static string Metrics_NumberofTransaction => Language.Resources.Language.Metrics_NumberofTransaction;
        public static string Metrics_SalesAmount => Language.Resources.Language.Metrics_SalesAmount;
        public static string Metrics_TotalSalesAmount => Language.Resources.Language.Metrics_TotalSalesAmount;
        public static string Metrics_AverageTransactionValue => Language.Resources.Language.Metrics_AverageTransactionValue;
        public static string Metrics_ReturningCustomer => Language.Resources.Language.Metrics_ReturningCustomer;
        public static string Metrics_NewCustomer => Language.Resources.Language.Metrics_NewCustomer;
        public static string Metrics_PredictedNoOfVisitor => Language.Resources.Language.Metrics_PredictedNoOfVisitor;

    }
}
