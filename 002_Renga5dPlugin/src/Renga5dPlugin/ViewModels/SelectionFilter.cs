/*
 * Describes a named filter for the selection dialog: a list of values that starts with the
 * EmptyValue sentinel, plus the selected value. The selected value starts at that sentinel, which
 * means the filter is not set.
 */
using Gektor.CommonUI.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Renga5dPlugin.ViewModels
{
    public class SelectionFilter : ObservableObject 
    {

        public SelectionFilter(string name)
        {
            Name = name;
            Values = new ObservableCollection<string>()
            {
                EmptyValue,
            };
            SelectedValue = EmptyValue;

        }

        public SelectionFilter(string name, IEnumerable<string> values) : this(name)
        {
            if(values == null)
            {
                throw new ArgumentNullException("values");
            }
            foreach(string value in values)
            {
                // Skips incoming copies of the sentinel, so it appears once, as the first entry.
                if (value != EmptyValue)  // это значение должно быть только одно для всех
                {
                    Values.Add(value);
                }
            }
        }

        /// <summary>
        /// NormsDeleteWindowViewModel leaves out filters whose selected value equals this sentinel
        /// when it lists the applied filters.
        /// </summary>
        public static string EmptyValue => "<Не установлено>";

        public string Name { get; private set; }

        private string _selectedValue = null;
        public string SelectedValue 
        {
            get 
            {
                return _selectedValue;
            }
            set 
            {
                Set(ref _selectedValue, value);
            }
        }
       
        private ObservableCollection<string> _values;

        public ObservableCollection<string> Values
        {
            get => _values;
            set 
            {
                Set(ref _values, value);
                // Replacing the list resets the selection to the sentinel; a replacement
                // collection is not given the sentinel entry automatically.
                SelectedValue = EmptyValue;
            }
        }


        /// <summary>
        /// Returns the selected value, so a filter shown as text displays its current choice.
        /// </summary>
        public override string ToString()
        {
            return SelectedValue;
        }
    }
}
