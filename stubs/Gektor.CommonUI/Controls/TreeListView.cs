// Replacement of the maker's Gektor.CommonUI library: a tree with a collection of columns.
using System.Windows.Controls;

namespace Gektor.CommonUI.Controls
{
    public class TreeListView : TreeView
    {
        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();
    }
}
