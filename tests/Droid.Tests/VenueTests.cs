/*
 * Replays the wizard's opening steps after a fresh login: restart, create event, first category, a
 * title, tomorrow's day number, then right taps. It then checks the location step's venue detail
 * and the preview's cover images. Assertions cut the transcript at echoed commands such as ">
 * back" or "> item mvx_recycler 2", so each check reads only the dumps that follow.
 */
using System;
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

            // The phone's location is refused, so the search goes without it.
            var output = Run("deny ACCESS_COARSE_LOCATION", "restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField Dinner", "tap RightButton", "wait", $"tap \"{DateTime.Today.AddDays(1).Day}\"", "tap RightButton", "wait", "tap RightButton", "wait",
                "type SearchField Loetje", "wait", "item SearchResultRecycler 1", "wait", "screen", "menu \"Navigate\"",
                "tap ActionButton", "wait", "screen", "back", "wait", "screen",
                "item SearchResultRecycler 1", "wait", "tap ActionButton", "wait", "back", "wait", "screen", "quit");

            Assert.Contains("#NameLabel TextView \"Cafe Loetje\"", output);
            Assert.Contains("#AdresLabel TextView \"Johannes Vermeerstraat 52, Amsterdam\"", output);
            Assert.Contains("Opening hours: Daily 11:00-23:00", output);
            // The Navigate menu opens a geo: link holding the coordinates, then the address and
            // the venue's name in brackets. Both are URL-encoded, so spaces become + and the comma
            // becomes %2C.
            Assert.Contains("open: geo:52.3533,4.8856?q=Johannes+Vermeerstraat+52%2C+Amsterdam(Cafe+Loetje)", output);
            // This dump is taken after the action button added the venue, so the same button now
            // reads Remove.
            Assert.Contains("#ActionButton StyledButton \"Remove\"", output);
            Assert.Contains("#SelectedLocationRecycler MvxRecyclerView (1 rows)", output);
            // Searching only after the last back means the empty list must come from reopening the
            // venue and tapping its button a second time.
            Assert.Contains("#SelectedLocationRecycler MvxRecyclerView (0 rows)", output.Substring(output.LastIndexOf("> back")));
        }

        [Fact]
        public void TheChosenCoverShowsInThePreviewAndInTheSavedEvent()
        {
            LogInNewUser();

            var output = Run("restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField Dinner", "tap RightButton", "wait", $"tap \"{DateTime.Today.AddDays(1).Day}\"", "tap RightButton", "wait", "tap RightButton", "wait",
                "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait", "screen", "item mvx_recycler 2", "wait", "screen",
                "tap RightButton", "wait", "refresh SwipeRefresherView", "wait", "item MvxRecycler 1", "wait", "screen", "quit");

            // The slice starts where the third cover (index 2) is picked. The medium image is
            // sought only up to the next right tap, in the preview, and the large one only from
            // the saved event's detail onward.
            var chosen = output.Substring(output.IndexOf("> item mvx_recycler 2"));
            Assert.Contains("#PreviewImage DtpImageView image=", output);
            Assert.Contains("/images/covers/dinner-3-medium.png", chosen.Substring(0, chosen.IndexOf("> tap RightButton")));
            Assert.Contains("/images/covers/dinner-3-large.png", chosen.Substring(chosen.IndexOf("EventDetailActivity")));
        }
    }
}
