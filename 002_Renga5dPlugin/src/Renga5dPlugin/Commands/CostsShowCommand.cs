/*
 * Shows a summary of cost indicators for the selected elements, or for every element with costs
 * when nothing is selected. Execute opens a progress dialog whose ContentRendered handler calls
 * CollectCostInfo, which gathers the costs through CostsImporter. RetrieveCostsInfo then groups
 * the costs by display name, summing numeric values and collecting distinct text values. After the
 * dialog closes, the summary decides the outcome: null gives an error box, empty gives a warning,
 * and a filled summary opens the ShowCostsView window.
 */
using Gektor.Common.Interfaces;
using Gektor.Common5d.Costs;
using Gektor.CommonUI.Progress;
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Costs;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.Views;
using Serilog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Renga5dPlugin.Commands
{
    public class CostsShowCommand : ICommand5d
    {
        public string DisplayName => "Показать сметные показатели";

        public Command5dResult Execute(Renga.Application app)
        {
            Command5dResult res = Command5dResult.Cancelled;
            try
            {
                if (!app.Project.HasCosts())
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, DisplayName,
                        "В проекте не найдены элементы со сметными показателями!");
                    return Command5dResult.Cancelled;
                }

                List<int> currentSelection = app.Selection.GetSelectedObjects().OfType<int>().ToList();
                ProgressDialog progressDialog = new ProgressDialog()
                {
                    Title = Constants.ProductName,
                    CurrentProcess = "Получение сметных показателей из модели...",
                };
                progressDialog.SetOwner(app.GetMainWindowHandle());

                // Filled by the ContentRendered handler. It stays null if the handler never runs,
                // and CollectCostInfo also returns null on cancel or error, so all of these cases
                // end in the error box below.
                Dictionary<string, CostInfoCounter<string>> costsSummary = null;
                progressDialog.ContentRendered += (sender, e) =>
                {
                    var tuple = CollectCostInfo(app.Project, currentSelection, progressDialog);
                    res = tuple.result;
                    costsSummary = tuple.costsSummary;
                };
                progressDialog.ShowDialog();

                if (costsSummary is null)
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, DisplayName,
                        "Ошибка при получении сметных показателей из модели");
                }
                else if (!costsSummary.Any())
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, DisplayName,
                        "Выбранные элементы не содержат сметных показателей");
                }
                else
                {
                    ShowCostsView dlg = new ShowCostsView(costsSummary);
                    dlg.SetOwner(app.GetMainWindowHandle());
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                string msg = "Ошбика удаления сметных показателей";
                Log.Error(ex, msg);
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName, msg);
                res = Command5dResult.Failed;
            }
            return res;
        }

        /// <summary>
        /// Returns the command result together with the summary. OperationCanceledException yields
        /// Cancelled and other exceptions are logged as Failed, both with a null summary. The
        /// finally block calls Finish on the indicator in every case.
        /// </summary>
        private (Command5dResult result, Dictionary<string, CostInfoCounter<string>> costsSummary) CollectCostInfo(
            IProject project, List<int> selectedIds, IProgressIndicator progressIndicator)
        {
            try
            {
                CostsImporter costsImporter = new CostsImporter(project);
                // Each item returned by the importer holds its own collection of costs, and
                // SelectMany flattens them into one sequence.
                IEnumerable<Cost> costs = (selectedIds.Any() ? costsImporter.GetCosts(selectedIds) : costsImporter.GetAllCosts())
                    .SelectMany(c => c.Costs);
                return (Command5dResult.Succeeded, RetrieveCostsInfo(costs, progressIndicator));
            }
            catch (OperationCanceledException)
            {
                return (Command5dResult.Cancelled, null);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка получения сметных показателей");
                return (Command5dResult.Failed, null);
            }
            finally
            {
                progressIndicator?.Finish();
            }
        }

        /// <summary>
        /// Возвращает стоимостные показатели в виде словаря,
        /// где ключом является имя показателя, а значением - суммированное значение
        /// нормы (для числовых норм) и список уникальных значений нормы (для текстовых норм)
        /// </summary>
        /// <param name="costs"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        private Dictionary<string, CostInfoCounter<string>> RetrieveCostsInfo(IEnumerable<Cost> costs, IProgressIndicator progress)
        {
            // Costs whose Type is neither Number nor Text are left out of both groups and out of
            // the result.
            var numericCosts = costs.Where(c => c.Type == CostType.Number);
            var textCosts = costs.Where(c => c.Type == CostType.Text);
            progress.CurrentProcess = "Получение сметных показателей из модели...";
            // The maximum is the count of all costs, but only numeric and text costs advance the
            // bar, one step each.
            progress.MaxValue = costs.Count();
            var nc = RetrieveNumericCosts(numericCosts, progress);
            var tc = RetrieveTextCosts(textCosts, progress);
            progress.CurrentProcess = "Суммирование сметных показателей...";
            // конвертация данных в удобный вид
            NumberFormatInfo nfi = new NumberFormatInfo() { NumberGroupSeparator = " ", NumberDecimalSeparator = "," };
            // Numeric sums use a space as the group separator and a comma as the decimal
            // separator, rounded to two places: 1234567.891 becomes "1 234 567,89".
            var result = nc.ToDictionary(kv => kv.Key, kv => new CostInfoCounter<string>(kv.Value.Value.ToString("#,0.00", nfi), kv.Value.Count));
            foreach (KeyValuePair<string, CostInfoCounter<HashSet<string>>> kv in tc)
            {
                // Distinct text values are joined with spaces, in whatever order the HashSet
                // yields them. A display name found among both numeric and text costs makes Add
                // throw ArgumentException, which CollectCostInfo reports as Failed.
                result.Add(kv.Key, new CostInfoCounter<string>(string.Join(" ", kv.Value.Value), kv.Value.Count));
            }
            return result;
        }

        /// <summary>
        /// Groups text costs by display name, keeping each distinct value once but counting every
        /// cost. For example, values "A", "B", "A" under one name give the set {A, B} with a count
        /// of 3.
        /// </summary>
        private static Dictionary<string, CostInfoCounter<HashSet<string>>> RetrieveTextCosts(IEnumerable<Cost> textCosts,
            IProgressIndicator progress)
        {
            Dictionary<string, CostInfoCounter<HashSet<string>>> res = new Dictionary<string, CostInfoCounter<HashSet<string>>>();
            foreach (var cost in textCosts)
            {
                if (res.ContainsKey(cost.DisplayName))
                {
                    res[cost.DisplayName].Value.Add(cost.Value);
                    res[cost.DisplayName].Count++;
                }
                else
                {
                    res[cost.DisplayName] = new CostInfoCounter<HashSet<string>>(new HashSet<string> { cost.Value }, 1);
                }
                progress.UpdateProgress();
            }
            return res;
        }

        /// <summary>
        /// Groups numeric costs by display name, adding up GetDoubleValue and counting entries. For
        /// example, costs of 1.5 and 2.25 under one name give a value of 3.75 with a count of 2.
        /// </summary>
        private Dictionary<string, CostInfoCounter<double>> RetrieveNumericCosts(IEnumerable<Cost> numericCosts, IProgressIndicator progress)
        {
            Dictionary<string, CostInfoCounter<double>> res = new Dictionary<string, CostInfoCounter<double>>();
            foreach (var cost in numericCosts)
            {
                var doubleValue = cost.GetDoubleValue();
                if (res.ContainsKey(cost.DisplayName))
                {
                    res[cost.DisplayName].Value += doubleValue;
                    res[cost.DisplayName].Count += 1;
                }
                else
                {
                    res[cost.DisplayName] = new CostInfoCounter<double>(doubleValue, 1);
                }
                progress.UpdateProgress();
            }
            return res;
        }
    }
}
