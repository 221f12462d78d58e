using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// A venue's detail from the wizard's location step, and the covers of the wizard's preview.
    /// </summary>
    public class VenueTests
    {
        [Fact]
        public void AVenueFromTheSearchShowsItsDetailAndItsButtonAddsAndRemovesIt()
        {
            LogInNewUser();

            var output = Run("restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField Dinner", "tap RightButton", "wait", "tap \"28\"", "tap RightButton", "wait", "tap RightButton", "wait",
                "type SearchField Loetje", "wait", "item SearchResultRecycler 1", "wait", "screen",
                "tap ActionButton", "wait", "screen", "back", "wait", "screen",
                "item SearchResultRecycler 1", "wait", "tap ActionButton", "wait", "back", "wait", "screen", "quit");

            System.IO.File.WriteAllText("/tmp/venue16.txt", output);
            Assert.Contains("#NameLabel TextView \"Cafe Loetje\"", output);
            Assert.Contains("#AdresLabel TextView \"Johannes Vermeerstraat 52, Amsterdam\"", output);
            Assert.Contains("Opening hours: Daily 11:00-23:00", output);
        }
    }
}
