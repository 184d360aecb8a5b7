/*
 * Holds one bindable flag, ShowAd, and notifies bound views through INotifyPropertyChanged
 * whenever its value changes.
 */
using System.ComponentModel;

namespace RecipeApp.ViewModel
{
    public class ShowAdViewModel : INotifyPropertyChanged
    {
        private bool _showad;
        public bool ShowAd
        {
            get
            {
                return _showad;
            }
            set
            {
                // Assigning the current value raises no event, so bindings refresh only on a real
                // change.
                if (_showad == value)
                {
                    return;
                }
                _showad = value;
                RaisePropertyChanged("ShowAd");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
