/*
 * Main menu. Its constructor copies the saved scores string and the saved player name from
 * isolated storage settings into App, and its buttons navigate to the game, statistics, options
 * and help pages.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace Game1
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            App app = Application.Current as App;
            
            //ODCZYT 
            if (IsolatedStorageSettings.ApplicationSettings.Contains("userData"))
            {
                String rawPlayersData;
                // "as string" yields null if the stored value is not a string.
                rawPlayersData = IsolatedStorageSettings.ApplicationSettings["userData"] as string;
                app.rawPlayersData = rawPlayersData;
                app.LoadFromString(rawPlayersData);
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("userName"))
            {
                // In the pages shown, Options writes this key only while its check box is ticked.
                app.playerName = IsolatedStorageSettings.ApplicationSettings["userName"] as string;
               
            }
        }

        //Game Button
        private void Button_Click(object sender, RoutedEventArgs e)
        {

            NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }


        //Statistics Button
        private void StatisticButton_Click(object sender, RoutedEventArgs e)
        {

            NavigationService.Navigate(new Uri("/Statistic.xaml", UriKind.Relative));            
        }

        //Options Button
        private void OptionsButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));            
        }


        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Help.xaml", UriKind.Relative));
        }
    }
}
