/*
 * Drives the main screen by tapping screen points and checks the drawn listing, the printed URL
 * and activity lines, the stored PlayerPrefs and the loaded level. Start() is a first start: it
 * stores startnumber 1 and shows the download popup. Start(false) stores that number beforehand,
 * so no popup appears. Popups close over several frames, so tests step frames before checking that
 * one is gone. Last is the most recent printed line, which is how each link tap is checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainScreenTests : AppTest
{
	/// <summary>
	/// Printed both by the download popup's YES and by the marker popup's download button.
	/// </summary>
	private const string MarkerPdf = "OpenURL http://ringdevice.example/syvenex_marker.pdf";

	[Fact]
	public void FirstStartBuildsTheScreenStoresTheFirstVariantAndShowsTheDownloadPopup ()
	{
		Start ();

		foreach (string part in new[] { "icon_0004_google", "icon_0003_twitter", "icon_0002_facebook", "icon_0005_linkedin", "icon_0006_youtube",
			"texture (340, 1546.5, 400, 80) kickstarter", "icon_0001_share", "icon_0000_info", "arrow_left", "arrow_right", "\"cobalt\"",
			"syvenex_logo_main_0000_cobalt", "show_ar_0000_cobalt", "\"get the marker for AR\"", "\"YES\"", "\"NOT NOW\"" })
			Assert.Contains (part, Listing);
		Assert.DoesNotContain ("loading...", Listing);
		// A first start stores cobalt, the first variant, and sets startnumber to 1.
		Assert.Equal ("cobalt", PlayerPrefs.GetString ("ring"));
		Assert.Equal (1, PlayerPrefs.GetInt ("startnumber"));

		// While the popup is open, taps on the banner and the right arrow do nothing: no URL opens
		// and cobalt stays.
		Engine.Tap (540, 1580);
		Engine.Tap (1000, 700);
		Assert.DoesNotContain (Engine.Printed, line => line.StartsWith ("OpenURL"));
		Assert.Contains ("\"cobalt\"", Listing);
	}

	[Fact]
	public void DownloadPopupYesOpensThePdfNotNowClosesItAndLaterStartsRestoreTheVariant ()
	{
		Start ();
		Engine.Tap (330, 1340);
		Assert.Equal (MarkerPdf, Last);

		// NOT NOW starts the close: the popup is still listed after seven frames and gone after
		// nine.
		Engine.Tap (750, 1340);
		Engine.Frames (7);
		Assert.Contains ("\"NOT NOW\"", Listing);
		Engine.Frames (2);
		Assert.DoesNotContain ("\"NOT NOW\"", Listing);
		Engine.Tap (540, 1580);
		Assert.Equal ("OpenURL " + MainUI.KICKSTARTER_LINK, Last);
		Engine.Tap (1000, 700);

		// A second Start keeps the prefs file, so startnumber rises to 2, no popup shows, and the
		// titanium chosen by the arrow is restored.
		Start ();
		Assert.DoesNotContain ("\"YES\"", Listing);
		Assert.Contains ("\"titanium\"", Listing);
		Assert.Equal (2, PlayerPrefs.GetInt ("startnumber"));
	}

	[Fact]
	public void ArrowsStepThroughTheVariantsWrappingAtBothEnds ()
	{
		Start (false);

		// Variants run cobalt 0, titanium 1, gold 2. Left from 0 wraps to gold, and right from 2
		// wraps back to cobalt.
		Engine.Tap (80, 700);
		AssertVariant (2, "gold");
		Engine.Tap (1000, 700);
		AssertVariant (0, "cobalt");
		Engine.Tap (1000, 700);
		AssertVariant (1, "titanium");
	}

	/// <summary>
	/// Reads the listing once, then checks each ring part's material, the logo and AR-button images
	/// carrying both index and name, the name label and the stored name.
	/// </summary>
	private static void AssertVariant (int number, string name)
	{
		string listing = Listing;
		foreach (string part in new[] { "intRing [" + name + "_inner]", "intRing2 [" + name + "_inner]", "extRing [" + name + "_outer]", "led1 [" + name + "_led]", "led2 [" + name + "_led]",
			"syvenex_logo_main_000" + number + "_" + name, "show_ar_000" + number + "_" + name, "\"" + name + "\"" })
			Assert.Contains (part, listing);
		Assert.Equal (name, PlayerPrefs.GetString ("ring"));
	}

	[Fact]
	public void EachLinkOpensItsOwnUrl ()
	{
		Start (false);

		// Five icons along y 1798 plus the banner at (540, 1580); each tap must leave its own URL
		// as the last printed line.
		var links = new[] { (540, 1798, MainUI.GPLUS_LINK), (400, 1798, MainUI.TWITTER_LINK), (264, 1798, MainUI.FACEBOOK_LINK),
			(677, 1798, MainUI.LINKEDIN_LINK), (815, 1798, MainUI.YOUTUBE_LINK), (540, 1580, MainUI.KICKSTARTER_LINK) };
		foreach (var (x, y, url) in links) {
			Engine.Tap (x, y);
			Assert.Equal ("OpenURL " + url, Last);
		}
	}

	[Fact]
	public void ShareAsksTheActivityToShareTheLink ()
	{
		Start (false);

		// Share icon at the top right; the activity gets title, text and chooser title joined by "
		// | ".
		Engine.Tap (995, 85);

		Assert.Equal ("activity shareLink: Syvenex Motion Analyzer | Check out the latest gadget on Kickstarter, the Syvenex ring: http://ringdevice.example | Share Syvenex", Last);
	}

	[Fact]
	public void InfoPopupOpensMailAndSiteAndClosesWithCloseOrBack ()
	{
		Start (false);

		// The info popup opens its mail and site links, then closes through its close label and,
		// the second time, through Back. Back here closes the popup instead of quitting.
		Engine.Tap (860, 85);
		Assert.Contains ("\"What is syvenex?\"", Listing);
		Engine.Tap (100, 1670);
		Assert.Equal ("OpenURL mailto:info@ringdevice.example", Last);
		Engine.Tap (100, 1735);
		Assert.Equal ("OpenURL http://ringdevice.example", Last);
		Engine.Tap (540, 1840);
		Engine.Frames (10);
		Assert.DoesNotContain ("What is syvenex?", Listing);

		Engine.Tap (860, 85);
		Engine.Back ();
		Engine.Frames (10);
		Assert.DoesNotContain ("What is syvenex?", Listing);
		Assert.False (Engine.QuitRequested);
	}

	[Fact]
	public void MarkerPopupDownloadsSendsTheMailAndCloses ()
	{
		Start (false);

		// Marker popup: the mail button sends the activity's sendEmail and the download button
		// opens the PDF and closes the popup. On the second opening, the tap at (540, 1320) closes
		// it without printing.
		Engine.Tap (700, 1300);
		Engine.Tap (540, 940);
		Assert.Equal ("activity sendEmail: Syvenex Motion Analyzer - activity tracker and gesture control device | Download the marker, print it and enjoy the 3D view of Syvenex ring: http://ringdevice.example/marker.html", Last);
		Engine.Tap (540, 800);
		Assert.Equal (MarkerPdf, Last);
		Engine.Frames (10);
		Assert.DoesNotContain ("get syvenex marker AR", Listing);

		Engine.Tap (700, 1300);
		Assert.Contains ("get syvenex marker AR", Listing);
		Engine.Tap (540, 1320);
		Engine.Frames (10);
		Assert.DoesNotContain ("get syvenex marker AR", Listing);
	}

	[Fact]
	public void ShowARDrawsTheLoadingOverlayThenLoadsTheARSceneKeepingTheVariantAndAnalytics ()
	{
		Start (false);
		GameObject ringTypes = GameObject.Find ("RingTypes_go");

		Engine.Tap (150, 1300);
		// The loading label shows at once. The level is still main after eight frames and switches
		// on the ninth.
		Assert.Contains ("label (540, 960, 0, 0) \"loading...\"", Listing);
		Engine.Frames (8);
		Assert.Equal ("main", Application.loadedLevelName);
		Engine.Frame ();

		Assert.Equal ("ar", Application.loadedLevelName);
		// RingTypes_go survives the load as the same object, so the cobalt choice carries into ar.
		Assert.True (GameObject.Find ("RingTypes_go") == ringTypes);
		Assert.NotNull (Find<GoogleAnalytics> ("GoogleAnalytics"));
		Assert.Equal ("cobalt_inner", GameObject.Find ("intRing").renderer.material.name);
	}

	[Fact]
	public void BackOnTheMainScreenQuits ()
	{
		Start (false);

		// With no popup open, Back asks the app to quit.
		Engine.Back ();

		Assert.True (Engine.QuitRequested);
	}
}
