// Replacement of the maker's Gektor.CommonUI library: a view model that owns its dialog window.
using System.Windows;
using System.Windows.Input;

namespace Gektor.CommonUI.Mvvm
{
    public class BaseWindowViewModel<TView> : ObservableObject where TView : Window, new()
    {
        private TView _view;

        public BaseWindowViewModel()
        {
            ApplyCommand = new RelayCommand(_ => View.DialogResult = true, CanApply);
        }

        /// <summary>
        /// Created on first use, with this view model as its DataContext.
        /// </summary>
        public TView View => _view ?? (_view = new TView { DataContext = this });

        /// <summary>
        /// Confirms the dialog: setting DialogResult closes the View.
        /// </summary>
        public ICommand ApplyCommand { get; }

        protected virtual bool CanApply(object o) => true;

        /// <summary>
        /// True only when the dialog was confirmed.
        /// </summary>
        public bool ShowDialog() => View.ShowDialog() == true;
    }
}
