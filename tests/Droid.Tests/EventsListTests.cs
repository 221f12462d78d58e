using System;
using System.Linq;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The events tab's own jobs: a saved event shows without a pull, the floating button creates
    /// another, and a header's options choose the order of the list.
    /// </summary>
    public class EventsListTests
    {
        /// <summary>
        /// The wizard from the app's start to the saved event, then back to the list; the first
        /// step opened by the button given.
        /// </summary>
        static string[] Create(string title, string button = "CreateEventButton") =>
            [.. Wizard(title, null, []).Select(it => it == "tap CreateEventButton" ? "tap " + button : it), "back", "wait"];

        /// <summary>
        /// The titles of the list's events, top to bottom, as the last screen showed them.
        /// </summary>
        static string[] Titles(string output)
        {
            var screen = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
            return screen.Split('\n').Where(it => it.Contains("#TitleTextView TextView") && !it.Contains("\"My events\"")).Select(it => it.Trim()).ToArray();
        }

        [Fact]
        public void ASavedEventShowsInTheListWithoutAPull()
        {
            LogInNewUser();

            var output = Run([.. Create("Alpha"), "screen", "quit"]);

            Assert.Equal(["#TitleTextView TextView \"Alpha\""], Titles(output));
        }

        [Fact]
        public void TheFloatingButtonCreatesASecondEvent()
        {
            LogInNewUser();
            Run([.. Create("Alpha"), "quit"]);

            var output = Run([.. Create("Beta", "FAB"), "screen", "quit"]);

            Assert.Equal(["#TitleTextView TextView \"Beta\"", "#TitleTextView TextView \"Alpha\""], Titles(output));
        }

        [Fact]
        public void TheChosenOrderIsShownAndKept()
        {
            LogInNewUser();
            Run([.. Create("Alpha"), .. Create("Beta", "FAB"), "quit"]);

            var output = Run("restart", "wait", "tap OptionsTextView", "dialog \"By title\"", "wait", "screen", "restart", "wait", "screen", "quit");

            Assert.Equal(["#TitleTextView TextView \"Alpha\"", "#TitleTextView TextView \"Beta\""], Titles(output));
            Assert.Equal(Titles(output), Titles(output.Substring(0, output.LastIndexOf("> restart", StringComparison.Ordinal))));
        }
    }
}
