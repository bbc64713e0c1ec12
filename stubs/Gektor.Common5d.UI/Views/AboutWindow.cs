// Replacement of the maker's Gektor.Common5d.UI library: the about window of an assembly.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Gektor.Common5d.UI.Views
{
    public class AboutWindow : Window
    {
        /// <summary>
        /// Shows the assembly's product, version and copyright.
        /// </summary>
        public AboutWindow(Assembly assembly)
        {
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            Title = "О программе";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = product, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = "Версия " + assembly.GetName().Version });
            panel.Children.Add(new TextBlock { Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright });
            panel.Children.Add(new Button { Content = "OK", Width = 80, Margin = new Thickness(0, 10, 0, 0), IsCancel = true, IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right });
            Content = panel;
        }
    }
}
