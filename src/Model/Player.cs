/*
 * Stores one name and score together with ID and Rank values. Each property setter raises
 * PropertyChanged with its own name, but only when the new value differs from the stored one.
 */
using System.ComponentModel;
using System.IO.IsolatedStorage;
using System.Windows;

namespace Game1.Model
{
    /// <summary>
    /// High-score entry; bindings listen to its PropertyChanged.
    /// </summary>
    public class Player : INotifyPropertyChanged
    {
        private int _id;
        private string _name;
        private int _score;
        private string _rank;

        /// <summary>
        /// Writes the backing fields directly, so constructing a Player raises no PropertyChanged
        /// events.
        /// </summary>
        public Player(string nazwa, int score)
        {
            _name = nazwa;
            _score = score;
            _id++;
        }

        public string Name
        {
            get
            {
                return _name;
                }
            set
            {
                // Reassigning an equal value is ignored; string != compares text, so setting the
                // same name again raises nothing.
                if (value != _name)
            {
            _name = value;
            OnPropertyChanged("Name");
            }
                }
        }

        public int Score
        {
            get
            {
                return _score;
                }
            set
            {
                if (value != _score)
            {
            _score = value;
            OnPropertyChanged("Score");
            }
                }
        }

        public int ID
        {
            get
            {
                return _id;
                }
            set
            {
                if (value != _id)
            {
            _id = value;
            OnPropertyChanged("ID");
            }
                }
        }

        public string Rank
        {
            get
            {
                return _rank;
                }
            set
            {
                if (value != _rank)
            {
            _rank = value;
            OnPropertyChanged("Rank");
            }
                }
        }

        /// <summary>
        /// Raised by OnPropertyChanged, which every property setter calls with its own name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        // Create the OnPropertyChanged method to raise the event
        public void OnPropertyChanged(string name)
        {
            // Copying to a local first means a subscriber removed between the null check and the
            // call cannot cause a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public void AddPlayer()
        {
            App currentApp = Application.Current as App;
        }
    }
}
