// Replacement of the maker's Gektor.CommonUI library: visual tree search.
using System.Windows;
using System.Windows.Media;

namespace Gektor.CommonUI.Utils
{
    public static class VisualTreeExtension
    {
        /// <summary>
        /// The first descendant of type T, depth first; null when there is none.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? child.FindVisualChild<T>();
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
