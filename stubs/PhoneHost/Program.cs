// Stands in for the Windows Phone that runs Game1, and no more: it creates App, raises Launching,
// navigates to the start page that the app manifest names, then takes one command a line from
// standard input and prints the page on show after each:
//   tap <name|text>     a button, app bar button, check box or radio button
//   type <name> <text>  text into a text box
//   touch               one touch frame
//   wait <seconds>      the game clock moves on
//   back                the Back key; on the start page it closes the app
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main()
        {
            Run(Console.In);
            return 0;
        }

        public static void Run(TextReader input)
        {
            var app = new Game1.App();
            PhoneApplicationService.Current.Launch();
            XElement manifest = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"));
            string startPage = manifest.Descendants().Single(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage").Value;
            app.RootFrame.Navigate(new Uri("/" + startPage, UriKind.Relative));
            Print((PhoneApplicationPage)app.RootFrame.Content);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                string argument = words.Length > 1 ? words[1] : "";
                var page = (PhoneApplicationPage)app.RootFrame.Content;
                switch (words[0])
                {
                    case "tap":
                        Tap(page, argument);
                        break;
                    case "type":
                        string[] nameAndText = argument.Split(' ', 2);
                        // The whole text is set at once, raising TextChanged a single time, where
                        // typing on the phone raises it for each key.
                        TextBox box = Elements(page).OfType<TextBox>().FirstOrDefault(b => b.Name == nameAndText[0]);
                        if (box == null)
                            Console.WriteLine("No text box: " + nameAndText[0]);
                        else
                            box.Text = nameAndText.Length > 1 ? nameAndText[1] : "";
                        break;
                    case "touch":
                        // The reported frame carries no touch points.
                        Touch.ReportFrame();
                        break;
                    case "wait":
                        // Game timers tick only when a wait moves the clock on, where on a phone
                        // they run by real time; without a wait no Update or Draw happens.
                        GameTimer.AdvanceClock(TimeSpan.FromSeconds(double.Parse(argument, CultureInfo.InvariantCulture)));
                        break;
                    case "back":
                        if (!app.RootFrame.CanGoBack)
                        {
                            PhoneApplicationService.Current.Close();
                            return;
                        }
                        app.RootFrame.GoBack();
                        break;
                    default:
                        Console.WriteLine("Unknown command: " + line);
                        break;
                }
                Print((PhoneApplicationPage)app.RootFrame.Content);
            }
        }

        private static IEnumerable<FrameworkElement> Elements(FrameworkElement element)
        {
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(Elements));
        }

        private static void Tap(PhoneApplicationPage page, string target)
        {
            // The button is picked by x:Name or text content, first in tree order, not by where it
            // lies, as a finger's tap on the phone is.
            ButtonBase button = Elements(page).OfType<ButtonBase>().FirstOrDefault(b => b.Name == target || b.Content as string == target);
            ApplicationBarIconButton barButton = page.ApplicationBar?.Buttons.Cast<ApplicationBarIconButton>().FirstOrDefault(b => b.Text == target);
            if (button != null)
                button.Tap();
            else if (barButton != null)
                barButton.Tap();
            else
                Console.WriteLine("No button: " + target);
        }

        private static void Print(PhoneApplicationPage page)
        {
            Console.WriteLine("== " + page.GetType().Name + " ==");
            PrintElement(page);
            if (page.ApplicationBar != null)
                foreach (ApplicationBarIconButton button in page.ApplicationBar.Buttons)
                    Console.WriteLine("  appbar <" + button.Text + ">");
            GraphicsDevice device = SharedGraphicsDeviceManager.Current.GraphicsDevice;
            if (device.SharingMode)
                foreach (var sprite in device.LastFrame)
                    if (sprite.Value.X < 480 && sprite.Value.X + sprite.Key.Width > 0 && sprite.Value.Y < 800 && sprite.Value.Y + sprite.Key.Height > 0)
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  sprite {0} at ({1:0}, {2:0})", sprite.Key.Name, sprite.Value.X, sprite.Value.Y));
        }

        private static void PrintElement(FrameworkElement element)
        {
            if (element is ListBox)
            {
                foreach (FrameworkElement item in element.LogicalChildren)
                    Console.WriteLine("  item: " + string.Join(" ", Elements(item).OfType<TextBlock>().Select(t => t.Text)));
                return;
            }
            if (element is TextBlock)
                Console.WriteLine("  " + ((TextBlock)element).Text);
            else if (element is TextBox)
                Console.WriteLine("  " + element.Name + ": [" + ((TextBox)element).Text + "]");
            else if (element is ToggleButton)
                Console.WriteLine("  " + (((ToggleButton)element).IsChecked == true ? "(x) " : "( ) ") + ((ToggleButton)element).Content);
            else if (element is ButtonBase)
                Console.WriteLine("  <" + ((ButtonBase)element).Content + ">");
            foreach (FrameworkElement child in element.LogicalChildren)
                PrintElement(child);
        }
    }
}
