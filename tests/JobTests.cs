/*
 * Drives the game end to end through PhoneHost.Program.Run. Each test feeds it newline-joined
 * commands such as tap, back, type, wait and touch, then checks the console text the host prints
 * and what ends up in IsolatedStorageSettings. Tests seed or clear the userData and userName
 * settings first, and some also inspect the App left in Application.Current afterwards. Settings
 * and the current app are static, so a later Host call in the same test sees what an earlier one
 * stored, and several tests rely on that.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using Game1;
using Xunit;

// The phone stand-in holds static state (current app, settings, timers).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game1.Tests
{
    /// <summary>The game's jobs, driven as the phone drives them, through PhoneHost.</summary>
    public class JobTests
    {
        /// <summary>
        /// The same application settings the host reads and writes, so tests can seed scores and
        /// names before a run and inspect them after it.
        /// </summary>
        private static IsolatedStorageSettings Storage
        {
            get { return IsolatedStorageSettings.ApplicationSettings; }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so clearing both keys here gives every test
        /// empty storage unless it seeds its own.
        /// </summary>
        public JobTests()
        {
            Storage.Remove("userData");
            Storage.Remove("userName");
        }

        /// <summary>
        /// A fresh StringWriter replaces the console output on each call, so the returned text
        /// covers only this session; with no commands the host reads empty input.
        /// </summary>
        internal static string Host(params string[] commands)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            PhoneHost.Program.Run(new StringReader(string.Join("\n", commands)));
            return output.ToString();
        }

        /// <summary>
        /// Keeps the lines that start with prefix and strips it, so "== MainPage ==" with prefix
        /// "== " yields "MainPage ==".
        /// </summary>
        private static string[] Shown(string output, string prefix)
        {
            return output.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length)).ToArray();
        }

        [Fact]
        public void StartShowsMainPageWithStoredScoresAndName()
        {
            Storage["userData"] = "Ann:300;Bob:500;";
            Storage["userName"] = "Ann";

            // Even with no commands the host prints the start page heading.
            Assert.Equal(new[] { "MainPage ==" }, Shown(Host(), "== "));
            var app = (App)Application.Current;
            Assert.Equal("Ann", app.playerName);
            Assert.Equal(new[] { "Ann", "Bob" }, app.playerObservableCollection.Select(p => p.Name));
            Assert.Equal(new[] { 300, 500 }, app.playerObservableCollection.Select(p => p.Score));
        }

        [Fact]
        public void MenuButtonsOpenTheirPagesAndBackReturns()
        {
            string output = Host("tap Play", "back", "tap Statistics", "back", "tap Options", "back", "tap Help", "back");

            // Headings are compared without their trailing " ==", in the order the pages were
            // shown.
            Assert.Equal(new[] { "MainPage", "GamePage", "MainPage", "Page1", "MainPage", "Options", "MainPage", "Help", "MainPage" },
                Shown(output, "== ").Select(s => s.Replace(" ==", "")));
            Assert.Contains("Touch the screen to jump", output);
        }

        [Fact]
        public void StatisticsListsHighToLowAndSortsOnAppBar()
        {
            Storage["userData"] = "Ann:300;Bob:500;Cid:100;";

            string[] items = Shown(Host("tap Statistics", "tap ascending", "tap descending"), "  item: ");

            // The list is printed three times: on opening (high to low), after ascending, and
            // after descending.
            Assert.Equal(new[] { "Bob 500", "Ann 300", "Cid 100", "Cid 100", "Ann 300", "Bob 500", "Bob 500", "Ann 300", "Cid 100" }, items);
        }

        [Fact]
        public void RememberedNameIsStoredAndScoresTheNextGame()
        {
            // Waiting 5 s without a touch lets the run end, which saves its score under the
            // remembered name.
            Host("tap Options", "tap Remember my name", "type textBox1 Zoe", "back", "tap Play", "wait 5", "back");
            Assert.StartsWith("Zoe:", (string)Storage["userData"]);

            // A second session reads the stored name back into the options page.
            string output = Host("tap Options");

            Assert.Contains("textBox1: [Zoe]", output);
            Assert.Contains("(x) Remember my name", output);
        }

        [Fact]
        public void LeavingOptionsUntickedForgetsTheName()
        {
            Storage["userName"] = "Ann";

            // After one tap on the checkbox, leaving the page is expected to remove the stored
            // name.
            Host("tap Options", "tap Remember my name", "back");

            Assert.False(Storage.Contains("userName"));
        }

        [Fact]
        public void CityBackgroundIsDrawnAndKept()
        {
            string output = Host("tap Options", "tap City", "back", "tap Play", "wait 0.1", "back", "tap Options");

            Assert.True(((App)Application.Current).cityBackground);
            Assert.Contains("sprite tlo2-1", output);
            // After only 0.1 s of play, the test expects sprite tlo2-1 to have been drawn but not
            // tlo2-3.
            Assert.DoesNotContain("sprite tlo2-3", output);
            Assert.EndsWith("( ) Normal\n  (x) City\n", output);
        }

        [Fact]
        public void RunWithoutTouchEndsAndSavesTheScore()
        {
            string output = Host("tap Play", "wait 5");

            // Takes the text between "Your Score : " and the next newline; 5 s untouched scores
            // between 350 and 380.
            int score = int.Parse(output.Split("Your Score : ")[1].Split('\n')[0]);
            Assert.InRange(score, 350, 380);
            // Because the constructor cleared storage, the saved text holds one entry under the
            // default name.
            Assert.Equal("New Player:" + score + ";", Storage["userData"]);
            Assert.EndsWith("== MainPage ==\n  Game1\n  <Play>\n  <Statistics>\n  <Options>\n  <Help>\n", output);
        }

        [Fact]
        public void TimedTouchesClearTheFirstGap()
        {
            // A touch at 3.1 s and another 0.3 s later are enough to keep the run going through
            // the next 2 s.
            string output = Host("tap Play", "wait 3.1", "touch", "wait 0.3", "touch", "wait 2");

            Assert.DoesNotContain("Game Over", output);
            Assert.Equal("GamePage ==", Shown(output, "== ").Last());
        }
    }
}
