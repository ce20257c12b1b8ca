/*
 * Shows the App's shared player collection in listbox1 and forwards the two application bar
 * buttons to App.Rosnaco and App.Malejaco.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace Game1
{
    public partial class Page1 : PhoneApplicationPage
    {
        public Page1()
        {

            InitializeComponent();
            listbox1.DataContext = thisApp.playerObservableCollection;
        }

        
        
        
        /// <summary>
        /// A field initializer, so it is set before the constructor body uses it.
        /// </summary>
        private App thisApp = Application.Current as App;
        
        
        private void ApplicationBarIconButton_Click_Rosnaco(object sender, EventArgs e)
        {
            thisApp.Rosnaco();
        }

        private void ApplicationBarIconButton_Click_Malejaco(object sender, EventArgs e)
        {
            thisApp.Malejaco();
        }


        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Calls Malejaco every time the page loads, the same call the second button makes.
            thisApp.Malejaco();
        }






        
    }
    }
