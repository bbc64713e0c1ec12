/*
 * Holds the on/off state of one named parameter setting and tracks whether it differs from the
 * value it was created with.
 */
using Gektor.CommonUI.Mvvm;

namespace Renga5dPlugin.ViewModels
{
   
    public class ParameterSettingsViewModel : ObservableObject
    {
        private bool _initialEnabled = false;

        private bool _isEnabled = false;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if(Set(ref _isEnabled, value))
                {
                    // Compares with the initial value, so switching back clears IsChanged;
                    // IsChanged itself raises no change notification.
                    IsChanged = _isEnabled != _initialEnabled;
                }
            }
        }


        public string Name { get; }

        public bool IsChanged { get; private set; } = false;

        public ParameterSettingsViewModel(string name, bool isEnabled)
        {
            Name = name;
            _initialEnabled = _isEnabled = isEnabled;
        }
    }
}
