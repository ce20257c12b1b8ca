/*
 * Edits the player name and the background choice. Every text change puts the name into
 * App.playerName, but it is written to the "userName" setting only while checkBox1 is ticked;
 * leaving the page saves or removes that setting to match the box. On leaving, the two radio
 * buttons are reduced to one choice, radioButton1 by default, which sets App.cityBackground. On
 * load, that flag reselects the matching button.
 */
using System;
using System.Collections.Generic;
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
    public partial class Options : PhoneApplicationPage
    {
        /// <summary>
        /// thisApp is a field initializer, so it is set before this body runs even though it is
        /// declared below.
        /// </summary>
        public Options()
        {
            InitializeComponent();
            // The check box starts ticked only when a name exists and has already been saved.
            if (thisApp.playerName == null) textBox1.Text = "New Player";
            else
            {
                textBox1.Text = thisApp.playerName;
                IsolatedStorageSettings userData = IsolatedStorageSettings.ApplicationSettings;
                if (userData.Contains("userName"))
                {
                    checkBox1.IsChecked = true;
                }

            }
        }
        private App thisApp = Application.Current as App;

        //Change for player name

        private void textBox1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every keystroke updates the name used for new scores. It is saved immediately only
            // while the box is ticked.
            thisApp.playerName = textBox1.Text;

            if (checkBox1.IsChecked.Value == true)
            {
                IsolatedStorageSettings userData = IsolatedStorageSettings.ApplicationSettings;

                if (!userData.Contains("userName"))
                    userData.Add("userName", textBox1.Text);
                else
                    userData["userName"] = textBox1.Text;

                userData.Save();
            }

        }
        //Zapamietanie Opcji

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            
            // Unticking removes the saved name, so MainPage no longer restores playerName on its
            // next construction.
            if (checkBox1.IsChecked.Value == true)
            {
                IsolatedStorageSettings userData = IsolatedStorageSettings.ApplicationSettings;

                if (!userData.Contains("userName"))
                    userData.Add("userName", textBox1.Text);
                else
                    userData["userName"] = textBox1.Text;

                userData.Save();
            }
            else
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("userName"))
                {
                    IsolatedStorageSettings.ApplicationSettings.Remove("userName");
                }
            }


            //Ustawienie Background
            if (radioButton1.IsChecked.Value == true && radioButton2.IsChecked.Value == true)
            {
                 MessageBox.Show("You didnt checked background option");
                 radioButton1.IsChecked = true;
             }
            if (radioButton1.IsChecked.Value == false && radioButton2.IsChecked.Value == false)
            {
                MessageBox.Show("Both are not checked");
                radioButton1.IsChecked = true;
            }
            //Gramy fajnie
            if (radioButton1.IsChecked.Value == true) thisApp.cityBackground = false;
            //Gramy w miescie
            if (radioButton2.IsChecked.Value == true) thisApp.cityBackground = true;

            
            
            base.OnNavigatedFrom(e);


        }



        //Zaptanie o zapisane opcje
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (thisApp.cityBackground == true)
            {
                radioButton2.IsChecked = true;
            }
            else
            {
                radioButton1.IsChecked = true;
            }
        }
    }
}
