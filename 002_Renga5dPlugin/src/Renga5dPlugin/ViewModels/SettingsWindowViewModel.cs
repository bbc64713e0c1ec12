using Gektor.CommonUI.Mvvm;
using Renga5dPlugin.Settings;
using Renga5dPlugin.Utils;
using Renga5dPlugin.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renga5dPlugin.ViewModels
{
    /// <summary>
    /// One ticked row per exported object type; unticking a type excludes it from export.
    /// </summary>
    public class SettingsWindowViewModel : BaseWindowViewModel<SettingsWindow>
    {
        public List<CategorySettingsViewModel> Categories { get; }

        public SettingsWindowViewModel()
        {
            var disabledCategories = XmlSettings.LoadDisabledCategories();
            Categories = TypeUtils.AllObjectTypes
                .Select(t => new CategorySettingsViewModel(t.Key, Plugin5d.Instance.Translator.Translate(t.Value),
                    new List<ParameterSettingsViewModel>(), !disabledCategories.ContainsKey(t.Key)))
                .ToList();
        }

        public Dictionary<Guid, bool> GetCategoriesDisabledDict()
        {
            return Categories.Where(c => !c.Sel).ToDictionary(c => c.Id, c => true);
        }
    }
}
