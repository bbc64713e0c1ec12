/*
 * Chooses between quick selection of everything and selection through filters. Each option has a
 * Russian Description label.
 */
using System.ComponentModel;

namespace Renga5dPlugin.Enums
{
    public enum NormsSelectionType
    {
        [Description("Выбрать все")]
        QuickSelection = 0,
        [Description("Выбрать по фильтрам")]
        FilterSelection = 1
    }
}
