// Replacement of the maker's Gektor.Common5d library: what went wrong in a costs import.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Gektor.Common5d.Costs.ErrorHandling
{
    public class CostErrorInfo
    {
        public string ID { get; set; }

        public string ErrorMessage { get; set; }

        public string CostName { get; set; }
    }

    public class CostErrorDetails
    {
        public bool NoCostsApplied { get; set; }

        public List<CostErrorInfo> NotFoundElements { get; } = new List<CostErrorInfo>();

        public List<CostErrorInfo> ElementsWithoutCosts { get; } = new List<CostErrorInfo>();

        public List<CostErrorInfo> FailedToSetCostParams { get; } = new List<CostErrorInfo>();

        public List<CostErrorInfo> FailedToCreateCostParameter { get; } = new List<CostErrorInfo>();

        public bool HasErrors => NotFoundElements.Any() || ElementsWithoutCosts.Any()
            || FailedToSetCostParams.Any() || FailedToCreateCostParameter.Any();

        public string ErrorReport()
        {
            var report = new StringBuilder();
            Append(report, "Не найдены элементы", NotFoundElements);
            Append(report, "Элементы без сметных показателей", ElementsWithoutCosts);
            Append(report, "Не удалось установить сметные показатели", FailedToSetCostParams);
            Append(report, "Не удалось создать свойства сметных показателей", FailedToCreateCostParameter);
            return report.ToString();
        }

        private static void Append(StringBuilder report, string title, List<CostErrorInfo> errors)
        {
            if (!errors.Any())
                return;

            report.AppendLine().AppendLine(title + ":");
            foreach (var error in errors)
            {
                report.AppendLine(string.Join(" ", new[] { error.ID, error.CostName, error.ErrorMessage }.Where(s => !string.IsNullOrEmpty(s))));
            }
        }
    }
}
