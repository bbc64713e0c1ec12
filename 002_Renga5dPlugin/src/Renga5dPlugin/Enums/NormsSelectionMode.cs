/*
 * Ways to pick elements by their estimate norms: all of them, only those with norms, or only those
 * without. Each Description attribute holds a Russian label.
 */
using System.ComponentModel;

namespace Renga5dPlugin.Enums
{
    public enum NormsSelectionMode
    {
        [Description("Выбрать все")]
        SelectAll = 0,
        [Description("Выбрать со сметными нормами")]
        SelectWith = 1,
        [Description("Выбрать без сметных норм")]
        SelectWithout = 2
    }
}
