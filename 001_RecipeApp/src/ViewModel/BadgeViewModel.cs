/*
 * Holds a count and exposes it both as an int and as text for binding, raising change notices for
 * both forms when the count changes.
 */
using System.ComponentModel;

namespace RecipeApp.ViewModel
{
    /// <summary>
    /// The grocery tab's badge. Code sets CountValue; the tab binds its text to Count.
    /// </summary>
    public class BadgeViewModel : INotifyPropertyChanged
    {
        private int _countvalue;
        public int CountValue
        {
            get
            {
                return _countvalue;
            }
            set
            {
                // Setting the same value raises no events.
                if (_countvalue == value)
                {
                    return;
                }
                _countvalue = value;
                RaisePropertyChanged("CountValue");
                // Count is computed, so without its own notice any bound text would keep showing
                // the old number.
                RaisePropertyChanged("Count");
            }
        }

        public string Count => CountValue.ToString();

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
