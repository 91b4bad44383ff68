/*
 * Builds and runs the main screen of a ring showcase app, using Unity with a custom UI library
 * (UIManager, PopupManager, Layout, Button, Label, UITexture, Popup). Start first builds every
 * screen element through CreateGUI. It then restores the last chosen ring variant from
 * PlayerPrefs, or shows the first one, and shows a marker download popup on first launch. Finally
 * it hands the RingTypes object on to later scenes. Click handlers open web pages, call Android
 * activity methods for sharing and e-mail, load the AR scene, or build popups on demand. Variant
 * switching goes through nextRing and prevRing, which wrap actualRing and call setRing(int), the
 * only shown code that writes the "ring" preference.
 */
using UnityEngine;
using System.Linq;

public class MainUI : MonoBehaviour {

	/// <summary>
	/// Kept as a field, unlike most elements, which stay locals, because both setRing overloads
	/// swap its image per variant. It is null until CreateGUI runs, so setRing must not run before
	/// CreateGUI.
	/// </summary>
	private UITexture logo;
	/// <summary>
	/// Image inside the Show AR tile, swapped per variant by setRing, so it needs a field like logo
	/// does.
	/// </summary>
	private UITexture showAR;
	/// <summary>
	/// Shows the current variant's name, written by setRing at the lower left of the ring area.
	/// </summary>
	private Label typeLabel;
	
	/// <summary>
	/// subject, url and dialogTitle are passed in that order as the three arguments of the Java
	/// shareLink call in shareButton_onClickListener.
	/// </summary>
	private static string subject = "Syvenex Motion Analyzer";
	private static string url = "Check out the latest gadget on Kickstarter, the Syvenex ring: http://ringdevice.example";
	private static string dialogTitle = "Share Syvenex";
	/// <summary>
	/// Each link constant is opened in the system browser by its matching click handler through
	/// Application.OpenURL.
	/// </summary>
	public static string KICKSTARTER_LINK = "http://ringdevice.example/kickstarter.html";
	public static string FACEBOOK_LINK = "https://www.facebook.com/ringdevice";
	public static string TWITTER_LINK = "https://twitter.com/ringdevice";
	public static string GPLUS_LINK = "https://www.google.com/+RingdeviceOfficial";
	public static string LINKEDIN_LINK = "https://www.linkedin.com/company/ringdevice";
	public static string YOUTUBE_LINK = "https://www.youtube.com/user/ringdevice";
	
	/// <summary>
	/// Assigned in the inspector. ubuntu is used for almost all text. syvenex is used only for the
	/// loading label and the large middle word of the download popup.
	/// </summary>
	public Font ubuntu;
	public Font syvenex;

	// Ring model GameObjects
	public GameObject intRing;
	/// <summary>
	/// intRing and intRing2 both receive the variant's intMat, and led1 and led2 both receive its
	/// ledMat, so each pair always shows the same material.
	/// </summary>
	public GameObject intRing2;
	public GameObject extRing;
	public GameObject led1;
	public GameObject led2;
	
	/// <summary>
	/// Holds the variant list that setRing indexes. Start calls setRing before re-pointing this
	/// field at the object renamed RingTypes_go, so it must already hold a RingTypes when Start
	/// begins.
	/// </summary>
	public RingTypes ringTypes;
	
	/// <summary>
	/// Index into ringTypes.types for the variant shown. It starts at 0, a restored variant sets
	/// it, and nextRing and prevRing step it from there.
	/// </summary>
	private int actualRing;
	/// <summary>
	/// Name of the variant on display, set by both setRing overloads.
	/// </summary>
	private string modellName;

	void Awake () {
	
		
	}
	
	// Use this for initialization
	void Start () {
		// Must come first, because both setRing overloads write logo, typeLabel and showAR, which
		// CreateGUI creates.
		CreateGUI ();
		// GetString returns an empty string for a key that was never set. On first run this falls
		// to the else branch, which shows index 0 (actualRing's default) and saves that name.
		if (PlayerPrefs.GetString("ring") != string.Empty) {
			setRing (PlayerPrefs.GetString("ring"));
		}
		else {
			setRing (actualRing);
		}
		
		// GetInt returns 0 for a missing key, so the popup appears only while the counter has
		// never been written. For example, the first launch reads 0, shows the popup and stores 1,
		// and later launches read 1, 2 and so on.
		if (PlayerPrefs.GetInt ("startnumber") == 0) {
			Debug.Log ("Show download popup");
			showDownloadPopup ();
		}
		PlayerPrefs.SetInt ("startnumber", PlayerPrefs.GetInt ("startnumber") + 1);
		
		// Removes a RingTypes_go kept alive by DontDestroyOnLoad from an earlier load of this
		// scene. DestroyImmediate is used instead of Destroy because Destroy waits until the end
		// of the frame, so the Find calls below would still return the old object.
		if (GameObject.Find ("RingTypes_go") != null) {
			DestroyImmediate (GameObject.Find ("RingTypes_go"));
		}
			
		// Renaming the scene's own RingTypes object keeps the surviving copy distinct from the
		// fresh "RingTypes" that a later load of this scene creates. If no active object has that
		// name, Find returns null and reading .name throws.
		GameObject.Find ("RingTypes").name = "RingTypes_go";
		DontDestroyOnLoad (GameObject.Find ("RingTypes_go"));
		// ringTypes is re-pointed only here, after setRing has already used the value it held on
		// entry.
		ringTypes = GameObject.Find ("RingTypes_go").GetComponent<RingTypes> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Creates every main-screen element and registers each with UIManager in build order. Many
	/// elements are placed against a parent or sibling (leftTo, rightTo, between, bottomTo), so the
	/// reference element must be configured before the one placed against it. All sizes come from
	/// Screen values read at this call.
	/// </summary>
	private void CreateGUI () {
		Layout topBar = new Layout ();
		// Bottom icon bar. On a 1920-pixel-high screen it starts at y 1728 and is about 140 pixels
		// high.
		topBar.setRect(new Rect(0, Screen.height * 0.9f, Screen.width, Screen.height * 0.072916664f));
		UIManager.getInstance ().AddElement (topBar);
			
		Button GPlusButton = new Button ();
		GPlusButton.setParent (topBar);
		GPlusButton.setNormalImage ("icon_0004_google");
		GPlusButton.setHoverImage ("icon_hover_0004_google");
		// GPlusButton is the only centred icon; the others chain off it, giving facebook, twitter,
		// gplus, linkedin, youtube from left to right with 3.5% gaps.
		GPlusButton.centerHorizontal ();
		GPlusButton.centerVertical ();
		GPlusButton.onClickListener += new EventHandler(gPlusButton_onClickListener);
		UIManager.getInstance ().AddElement(GPlusButton);
		
		Button twitterButton = new Button ();
		twitterButton.setParent (topBar);
		twitterButton.setNormalImage ("icon_0003_twitter");
		twitterButton.setHoverImage ("icon_hover_0003_twitter");
		twitterButton.centerVertical();
		// Placed left of GPlusButton, so GPlusButton must be positioned first; facebook then
		// chains off twitter in the same way.
		twitterButton.leftTo (GPlusButton);
		twitterButton.setRightMarginPercent(3.5f);
		twitterButton.onClickListener += new EventHandler(twitterButton_onClickListener);
		UIManager.getInstance ().AddElement(twitterButton);
		
		Button faceBookButton = new Button();
		faceBookButton.setParent (topBar);
		faceBookButton.setNormalImage ("icon_0002_facebook");
		faceBookButton.setHoverImage ("icon_hover_0002_facebook");
		faceBookButton.centerVertical();
		faceBookButton.leftTo (twitterButton);
		faceBookButton.setRightMarginPercent(3.5f);
		faceBookButton.onClickListener += new EventHandler(faceBookButton_onClickListener);
		UIManager.getInstance ().AddElement(faceBookButton);
		
		Button linkedInButton = new Button();
		linkedInButton.setParent (topBar);
		linkedInButton.setNormalImage ("icon_0005_linkedin");
		linkedInButton.setHoverImage ("icon_hover_0005_linkedin");
		linkedInButton.centerVertical();
		// Right-hand chain: linkedIn sits right of GPlusButton and youtube right of linkedIn.
		linkedInButton.rightTo (GPlusButton);
		linkedInButton.setLeftMarginPercent(3.5f);
		linkedInButton.onClickListener += new EventHandler(linkedInButton_onClickListener);
		UIManager.getInstance ().AddElement(linkedInButton);
		
		Button youtubeButton = new Button();
		youtubeButton.setParent (topBar);
		youtubeButton.setNormalImage ("icon_0006_youtube");
		youtubeButton.setHoverImage ("icon_hover_0006_youtube");
		youtubeButton.centerVertical();
		youtubeButton.rightTo (linkedInButton);
		youtubeButton.setLeftMarginPercent(3.5f);
		youtubeButton.onClickListener += new EventHandler(youtubeButton_onClickListener);
		UIManager.getInstance ().AddElement (youtubeButton);
		
		// KICKSTARTER
		Layout kickStarterLayout = new Layout ();
		// Black tappable band from 78.54% to about 86.72% of screen height, just above the icon
		// bar that starts at 90%.
		kickStarterLayout.setHeightPercent(8.177083f);
		kickStarterLayout.setWidthScreenPercent (100);
		kickStarterLayout.setTopMarginPercent(78.541664f);
		kickStarterLayout.setBackgroundColor (Color.black);
		kickStarterLayout.onClickListener += new EventHandler(kickStarterLayout_onClickListener);
		UIManager.getInstance().AddElement (kickStarterLayout);
		
		UITexture ksLogo = new UITexture();
		ksLogo.setParent (kickStarterLayout);
		ksLogo.setNormalImage ("kickstarter");
		ksLogo.centerHorizontal();
		ksLogo.centerVertical();
		UIManager.getInstance().AddElement (ksLogo);
		
		// On-right-side buttons
		Button share = new Button ();
		share.setNormalImage ("icon_0001_share");
		share.rightAligned ();
		share.topAligned ();
		share.setTopMarginPercent (1.8229166f);
		// Uses the button's current top edge as its right margin, so after the top margin is set
		// the gap to the top and the gap to the right side come from the same value.
		share.setRightMargin(share.position.yMin);
		share.onClickListener +=new EventHandler (shareButton_onClickListener); 
		UIManager.getInstance().AddElement (share);
		
		Button info = new Button ();
		info.setNormalImage("icon_0000_info");
		// The info button sits left of share with the same top margin and takes share's top edge
		// as its right margin, so share must be configured first.
		info.leftTo (share);
		info.topAligned ();
		info.setTopMarginPercent (1.8229166f);
		info.setRightMargin(share.position.yMin);
		info.onClickListener += new EventHandler(infoButton_onClickListener);
		UIManager.getInstance().AddElement (info);
		
		// Layout RING
		Layout ringLayout = new Layout ();
		// Ring area from 24.05% to about 62.96% of screen height; the side tap zones and the
		// variant label are its children.
		ringLayout.setHeightPercent(38.90625f);
		ringLayout.setWidthScreenPercent(100);
		ringLayout.setTopMarginPercent(24.05f);
		UIManager.getInstance().AddElement(ringLayout);
		
		// 15%-wide transparent tap zones at the left and right of the ring area, tinted 10% grey
		// on hover. The left zone calls prevRing and the right one calls nextRing.
		Layout leftLayout = new Layout ();
		leftLayout.setParent (ringLayout);
		leftLayout.setHeightPercent (100);
		leftLayout.setWidthScreenPercent (15);
		leftLayout.leftAligned ();
		leftLayout.centerVertical ();
		leftLayout.setHoverBackgroundColor (new Color(0.5f, 0.5f, 0.5f, 0.1f));
		leftLayout.setBackgroundColor (Color.clear);
		leftLayout.onClickListener += new EventHandler(leftLayout_onClickListener);
		UIManager.getInstance().AddElement (leftLayout);
		
		UITexture leftArrow = new UITexture ();
		leftArrow.setNormalImage ("arrow_left");
		leftArrow.setParent (leftLayout);
		leftArrow.centerHorizontal();
		leftArrow.centerVertical();
		UIManager.getInstance().AddElement (leftArrow);
		
		
		Layout rightLayout = new Layout ();
		rightLayout.setParent (ringLayout);
		rightLayout.setHeightPercent (100);
		rightLayout.setWidthScreenPercent (15);
		rightLayout.rightAligned ();
		rightLayout.centerVertical ();
		rightLayout.setHoverBackgroundColor (new Color(0.5f, 0.5f, 0.5f, 0.1f));
		rightLayout.setBackgroundColor (Color.clear);
		rightLayout.onClickListener +=new EventHandler (rightLayout_onClickListener);
		UIManager.getInstance().AddElement (rightLayout);
		
		UITexture rightArrow = new UITexture ();
		rightArrow.setNormalImage ("arrow_right");
		rightArrow.setParent (rightLayout);
		rightArrow.centerHorizontal();
		rightArrow.centerVertical();
		UIManager.getInstance().AddElement (rightArrow);
		
		typeLabel = new Label ();
		typeLabel.setParent (ringLayout);
		typeLabel.style.font = this.ubuntu;
		// Font size is 2% of screen height, for example (int)(1920 * 0.02) = 38.
		typeLabel.style.fontSize = (int) (Screen.height * 0.02f);
		typeLabel.style.alignment = TextAnchor.LowerLeft;
		typeLabel.leftAligned ();
		typeLabel.bottomAligned ();
		typeLabel.setLeftMarginPercent (10);
		typeLabel.setBottomMarginPercent (1f);
		typeLabel.style.normal.textColor = new Color (0.235f, 0.235f, 0.235f);
		UIManager.getInstance().AddElement (typeLabel);
		
		logo = new UITexture ();
		logo.setNormalImage ("syvenex_logo_main_0000_cobalt");
		logo.leftAligned ();
		logo.topAligned ();
		// The logo's right edge follows the share button, so share must be placed before this
		// line.
		logo.rightAlignedTo (share);
		logo.setTopMarginPercent (12.760417f);
		UIManager.getInstance().AddElement (logo);
		
		// Layout SHOW
		Layout layoutShow = new Layout ();
		// layoutShow spans the full screen width but has no click handler. It and the two tiles
		// below are each given the band between ringLayout and kickStarterLayout.
		layoutShow.setRect (new Rect (0, 0, Screen.width, Screen.height));
		layoutShow.between (ringLayout, kickStarterLayout);
		UIManager.getInstance().AddElement (layoutShow);
		
		Layout buttonShowAR = new Layout ();
		// The Show AR tile covers the left 32% of the width; layoutMarker starts at 0.32 and is
		// 0.68 wide, so the two tiles fill the width exactly (0.32 + 0.68 = 1).
		buttonShowAR.setRect (new Rect(0,0, Screen.width * 0.32f, Screen.height));
		buttonShowAR.between (ringLayout, kickStarterLayout);
		buttonShowAR.setHoverBackgroundColor (new Color(0.5f, 0.5f, 0.5f, 0.1f));
		buttonShowAR.onClickListener += new EventHandler(showAR_onClickListener);
		UIManager.getInstance().AddElement (buttonShowAR);
		
		showAR = new UITexture ();
		showAR.setNormalImage ("show_ar_0000_cobalt");
		showAR.setParent (buttonShowAR);
		showAR.centerHorizontal ();
		showAR.centerVertical ();
		UIManager.getInstance().AddElement (showAR);
		
		// Marker
		Layout layoutMarker = new Layout ();
		layoutMarker.setRect (new Rect (Screen.width * 0.32f, 0, Screen.width * 0.68f, Screen.height));
		layoutMarker.between (ringLayout, kickStarterLayout);
		layoutMarker.setHoverBackgroundColor (new Color(0.5f, 0.5f, 0.5f, 0.1f));
		layoutMarker.onClickListener += new EventHandler(marker_onClickListener);
		UIManager.getInstance().AddElement (layoutMarker);
		
		Button markerButton = new Button ();
		markerButton.setNormalImage ("icon_get_marker");
		markerButton.setParent (layoutMarker);
		markerButton.centerVertical ();
		
		// The label is built before markerButton is registered because each sizes from the other:
		// the label's font uses the button image height, and the button's offset uses the label's
		// measured width.
		Label markerLabel = new Label ();
		markerLabel.setParent (layoutMarker);
		markerLabel.setText ("get the marker for AR");
		markerLabel.style.font = this.ubuntu;
		markerLabel.style.alignment = TextAnchor.MiddleCenter;
		// Font size is 45% of the marker icon's image height; an icon 100 pixels high gives size
		// 45.
		markerLabel.style.fontSize = (int)(markerButton.normalImage.height * 0.45f);
		markerLabel.style.normal.textColor =  new Color (0.537f, 0.552f, 0.564f);
		markerLabel.centerVertical ();
		markerLabel.centerHorizontal ();
		// Pushes the text right by two thirds of the button width, leaving room for the icon on
		// its left.
		markerLabel.setLeftMargin((int)(markerButton.width / 1.5f));
		UIManager.getInstance ().AddElement (markerLabel);
		
		markerButton.centerHorizontal ();
		// Shifts the centred button left by half the label's measured width. This must come after
		// the label's text, font and size are set, or MeasureSize would measure different text.
		markerButton.setRightMargin (markerLabel.MeasureSize ().x / 2f);
		UIManager.getInstance().AddElement (markerButton);
		
		// Full-screen 80% opaque black overlay with a "loading..." label, both marked with
		// setSceenLoadingUI and added after every other main-screen element.
		Layout loadingBackgroundLayout = new Layout ();
		loadingBackgroundLayout.setRect (new Rect(0,0, Screen.width, Screen.height));
		loadingBackgroundLayout.setBackgroundColor (new Color (0,0,0,0.8f));
		loadingBackgroundLayout.setSceenLoadingUI ();
		UIManager.getInstance().AddElement (loadingBackgroundLayout);
		
		Label loadingLabel = new Label ();
		loadingLabel.style.font = this.syvenex;
		// Fixed pixel size, not scaled by screen height like the other labels.
		loadingLabel.style.fontSize = 60;
		loadingLabel.centerHorizontal ();
		loadingLabel.centerVertical ();
		loadingLabel.setText ("loading...");
		loadingLabel.style.alignment = TextAnchor.MiddleCenter;
		loadingLabel.style.normal.textColor = Color.white;
		loadingLabel.setSceenLoadingUI ();
		UIManager.getInstance ().AddElement (loadingLabel);
		
	}
	
	private void kickStarterLayout_onClickListener() {
		Application.OpenURL (KICKSTARTER_LINK);
	}
	
	private void youtubeButton_onClickListener() {
		Application.OpenURL (YOUTUBE_LINK);
	}
	
	private void linkedInButton_onClickListener () {
		Application.OpenURL (LINKEDIN_LINK);
	}
	
	private void faceBookButton_onClickListener () {
		Application.OpenURL (FACEBOOK_LINK);
	}
	
	private void twitterButton_onClickListener () {
		Application.OpenURL (TWITTER_LINK);
	}

	private void gPlusButton_onClickListener () {
		Application.OpenURL (GPLUS_LINK);
	}
	
	/// <summary>
	/// Builds a full-screen information popup: a header bar, then labels stacked with bottomTo,
	/// each section split by a one-pixel grey rule. Every element is added to PopupManager before
	/// show() at the end.
	/// </summary>
	private void showInfoPopup () {
		Popup popup = new Popup ();
		
		popup.setHeightPercent (100.0f);
		popup.setWidthScreenPercent (100.0f);
		// Covers the whole screen with a 95% opaque black tint behind the popup content.
		popup.setScreentTint (new Color (0f,0f,0f, 0.95f));
		
		//Top Bar
		Layout popup_topBar = new Layout ();
		// Header is 8% of screen height, which sets the font sizes and margins of every label
		// below.
		popup_topBar.setRect (new Rect (0, 0, popup.width, (int)(Screen.height * 0.08f)));
		popup_topBar.setParent (popup);
		popup_topBar.centerHorizontal ();
		popup_topBar.topAligned ();
		PopupManager.getInstance ().AddElement (popup_topBar);
		
		Label infoLabel = new Label ();
		infoLabel.setParent (popup_topBar);
		infoLabel.style.font = this.ubuntu;
		// Headings use 40% of the header height. A 1920-pixel screen gives a header of 153 pixels
		// and a font of 61.
		infoLabel.style.fontSize = (int)(popup_topBar.height * 0.4f);
		infoLabel.bottomAligned ();
		infoLabel.centerVertical ();
		infoLabel.setLeftMargin((int)(popup_topBar.height / 2f));
		infoLabel.setText ("What is syvenex?");
		infoLabel.style.alignment = TextAnchor.UpperLeft;
		infoLabel.style.normal.textColor = Color.white;
		infoLabel.setBottomMarginPercent (1f);
		
		PopupManager.getInstance ().AddElement (infoLabel);
		
		Layout bottomBarLayout = new Layout ();
		// One-pixel-high full-width separator placed directly under the header.
		bottomBarLayout.position = new Rect(0, 0, Screen.width, 1);
		bottomBarLayout.setParent (popup);
		bottomBarLayout.bottomTo (popup_topBar);
		bottomBarLayout.setBackgroundColor (new Color (0.537f, 0.552f, 0.564f));
		PopupManager.getInstance ().AddElement (bottomBarLayout);
		
		Label text1 = new Label ();
		text1.setParent (popup_topBar);
		// Body width is screen width minus the header height. With a left margin of half the
		// header height, this leaves about the same gap on the right; on a 1080 × 1920 screen the
		// width is 927 and the left margin 76.
		text1.width = Screen.width - popup_topBar.height;
		text1.style.font = this.ubuntu;
		// Body text is two thirds of the heading size in integer math, for example 61 * 2 / 3 =
		// 40.
		text1.style.fontSize = infoLabel.style.fontSize * 2 / 3;
		text1.bottomTo(bottomBarLayout);
		text1.setLeftMargin((int)(popup_topBar.height / 2f));
		text1.setText ("Syvenex is a ring that you can wear on your hand like an accessory. It combines the best features of wearable activity trackers and gesture control devices in a small size. Syvenex is water-proof, and has wireless charging built-in. Your Syvenex can connect to a range of devices that support Bluetooth 4.0 Low Energy.");
		text1.style.alignment = TextAnchor.UpperLeft;
		text1.style.normal.textColor = Color.white;
		text1.style.wordWrap = true;
		text1.setTopMarginPercent (1f);
		
		PopupManager.getInstance().AddElement (text1);
		
		Label text2 = new Label ();
		text2.setParent (popup_topBar);
		text2.style.font = this.ubuntu;
		text2.style.fontSize = (int)(popup_topBar.height * 0.4f);
		text2.bottomTo(text1);
		// text1's wrapped height is measured here, so its width, font and text must all be set
		// before this line.
		text2.setTopMargin (text1.MeasureHeight ());
		text2.setTopMarginPercent(3f);
		text2.setLeftMargin((int)(popup_topBar.height / 2f));
		text2.setText ("What is AR and how does it work?");
		text2.style.alignment = TextAnchor.UpperLeft;
		text2.style.normal.textColor = Color.white;
		
		PopupManager.getInstance ().AddElement (text2);
		
		Layout bottomBarLayout2 = new Layout ();
		bottomBarLayout2.position = new Rect(0, 0, Screen.width, 1);
		bottomBarLayout2.setParent (popup);
		bottomBarLayout2.bottomTo (text2);
		bottomBarLayout2.setTopMargin (text2.MeasureHeight ());
		bottomBarLayout2.setTopMarginPercent (2);
		bottomBarLayout2.setBackgroundColor (new Color (0.537f, 0.552f, 0.564f));
		PopupManager.getInstance ().AddElement (bottomBarLayout2);
		
		Label text3 = new Label ();
		text3.setParent (popup_topBar);
		text3.width = Screen.width - popup_topBar.height;
		text3.style.font = this.ubuntu;
		text3.style.fontSize = infoLabel.style.fontSize * 2 / 3;
		text3.bottomTo(bottomBarLayout2);
		text3.setLeftMargin((int)(popup_topBar.height / 2f));
		text3.setText ("Augmented Reality (AR) is a technology that lets you see digital content in real life environment. With AR you can see Syvenex on your finger through your mobile phone's camera and check how cool will it look on your hand.\n\nTo use AR, please follow these simple steps:\n1. Download and print Syvenex marker\n2. Cut out the marker and wrap it on your finger\n3. Start AR from the Syvenex application with the \"Show AR\" button\n4. Point the camera at your finger with the marker on\n5. Try out all the colors!");
		text3.style.alignment = TextAnchor.UpperLeft;
		text3.style.normal.textColor = Color.white;
		text3.style.wordWrap = true;
		text3.setTopMarginPercent (1f);
		
		PopupManager.getInstance().AddElement (text3);
		
		Label contact = new Label ();
		contact.setParent (popup_topBar);
		contact.style.font = this.ubuntu;
		contact.style.fontSize = (int)(popup_topBar.height * 0.4f);
		contact.bottomTo(text3);
		contact.setTopMargin (text3.MeasureHeight ());
		contact.setTopMarginPercent (3f);
		contact.setLeftMargin((int)(popup_topBar.height / 2f));
		contact.setText ("Contact us");
		contact.style.alignment = TextAnchor.UpperLeft;
		contact.style.normal.textColor = Color.white;
		
		PopupManager.getInstance ().AddElement (contact);
		
		Layout bottomBarLayout3 = new Layout ();
		bottomBarLayout3.position = new Rect(0, 0, Screen.width, 1);
		bottomBarLayout3.setParent (popup);
		bottomBarLayout3.bottomTo (contact);
		bottomBarLayout3.setTopMargin (contact.MeasureHeight ());
		bottomBarLayout3.setTopMarginPercent (2);
		bottomBarLayout3.setBackgroundColor (new Color (0.537f, 0.552f, 0.564f));
		PopupManager.getInstance().AddElement (bottomBarLayout3);
		
		Label text4 = new Label ();
		text4.setParent (popup_topBar);
		text4.width = Screen.width - popup_topBar.height;
		text4.style.font = this.ubuntu;
		text4.style.fontSize = infoLabel.style.fontSize * 2 / 3;
		text4.bottomTo(bottomBarLayout3);
		text4.setLeftMargin((int)(popup_topBar.height / 2f));
		text4.setText ("email: info@ringdevice.example");
		text4.style.alignment = TextAnchor.UpperLeft;
		text4.style.normal.textColor = Color.white;
		text4.style.wordWrap = true;
		text4.setTopMarginPercent (1f);
		
		PopupManager.getInstance().AddElement (text4);
		
		Layout layoutEmail = new Layout ();
		// Invisible hit area built from text4's measured size and position. It turns the e-mail
		// line into a mailto link and must follow text4's final setup.
		layoutEmail.position = new Rect (text4.Left, text4.Top, text4.MeasureSize ().x, text4.MeasureSize ().y);
		layoutEmail.onClickListener += new EventHandler (layoutEmail_onClickListener);
		PopupManager.getInstance().AddElement (layoutEmail);
		
		Label text5 = new Label ();
		text5.setParent (popup_topBar);
		text5.width = Screen.width - popup_topBar.height;
		text5.style.font = this.ubuntu;
		text5.style.fontSize = infoLabel.style.fontSize * 2 / 3;
		text5.bottomTo(text4);
		text5.setTopMargin (text4.MeasureHeight());
		text5.setLeftMargin((int)(popup_topBar.height / 2f));
		text5.setText ("Website: http://ringdevice.example");
		text5.style.alignment = TextAnchor.UpperLeft;
		text5.style.normal.textColor = Color.white;
		text5.style.wordWrap = true;
		text5.setTopMarginPercent (1f);
		
		PopupManager.getInstance().AddElement (text5);
		
		Layout layoutLink = new Layout ();
		// Same hit-area approach for the website line, opening the site through
		// layoutLink_onClickListener.
		layoutLink.position = new Rect (text5.Left, text5.Top, text5.MeasureSize ().x, text5.MeasureSize ().y);
		layoutLink.onClickListener += new EventHandler (layoutLink_onClickListener);
		PopupManager.getInstance().AddElement (layoutLink);
		
		Button CloseButton = new Button ();
		CloseButton.setNormalImage ("popup_button_close");
		CloseButton.setParent (popup);
		CloseButton.centerHorizontal ();
		CloseButton.bottomAligned ();
		CloseButton.setBottomMarginPercent (3);
		CloseButton.setText ("CLOSE");
		CloseButton.style.alignment = TextAnchor.MiddleCenter;
		CloseButton.style.normal.textColor = new Color (1f, 1f, 1f, 1f);
		CloseButton.style.font = this.ubuntu;
		// Caption size is 20% of the close button's image height.
		CloseButton.style.fontSize = (int)(CloseButton.height * 0.2f);
		CloseButton.onClickListener += new EventHandler (close_popup);

		PopupManager.getInstance ().AddElement (CloseButton);
		
		// Nothing appears until show() is called, after all elements are added.
		PopupManager.getInstance().show();
	}
	
	private void layoutLink_onClickListener () {
		Application.OpenURL ("http://ringdevice.example");
	}
	
	private void layoutEmail_onClickListener () {
		Application.OpenURL ("mailto:info@ringdevice.example");
	}
	
	
	/// <summary>
	/// Called only from Start on first launch. The popup is half the screen high with a 25% top
	/// margin, so it is vertically centred. The question spans three labels, and the middle word is
	/// set at twice the size in the syvenex font.
	/// </summary>
	private void showDownloadPopup () {
		Popup popup = new Popup ();
		popup.setHeightPercent (50f);
		popup.setWidthScreenPercent (100);
		popup.setTopMarginPercent (25);
		popup.setScreentTint (new Color (0.2f, 0.2f, 0.2f, 0.75f));
		popup.setBackgroundColor (new Color (0f, 0f, 0f, 1f));
		
		UITexture icon = new UITexture ();
		icon.setNormalImage ("icon_popup_marker");

		Layout popup_topBar = new Layout ();
		// Header height is the icon height plus 4% of screen height. The icon is created before
		// this line so its height is available.
		popup_topBar.setRect (new Rect (0, 0, popup.width, icon.height + (int)(Screen.height * 0.04f)));
		popup_topBar.setParent (popup);
		popup_topBar.centerHorizontal ();
		popup_topBar.topAligned ();
		PopupManager.getInstance ().AddElement (popup_topBar);
		
		icon.setParent (popup_topBar);
		icon.leftAligned ();
		icon.centerVertical ();
		icon.setLeftMarginPercent (10);
		PopupManager.getInstance ().AddElement (icon);

		Label markerLabel = new Label ();
		markerLabel.setParent (popup_topBar);
		markerLabel.style.font = this.ubuntu;
		markerLabel.style.fontSize = (int)(icon.height * 0.45f);
		markerLabel.centerHorizontal ();
		markerLabel.centerVertical ();
		markerLabel.setText ("get the marker for AR");
		markerLabel.style.alignment = TextAnchor.MiddleCenter;
		markerLabel.style.normal.textColor = Color.white;
		// Moves the text right by 5% of screen width and up by a tenth of its own font size (45%
		// of the icon image height).
		markerLabel.style.contentOffset = new Vector2 (Screen.width * 0.05f, -(icon.normalImage.height * 0.45f) * 0.1f);
		
		PopupManager.getInstance ().AddElement (markerLabel);
		
		Layout bottomBarLayout = new Layout ();
		bottomBarLayout.position = new Rect(0, 0, Screen.width, 1);
		bottomBarLayout.setParent (popup);
		bottomBarLayout.bottomTo (popup_topBar);
		bottomBarLayout.setBackgroundColor (new Color (0.537f, 0.552f, 0.564f));
		PopupManager.getInstance ().AddElement (bottomBarLayout);
		
		Label questionLabel = new Label ();
		questionLabel.setParent (popup_topBar);
		questionLabel.style.font = this.ubuntu;
		questionLabel.style.fontSize = (int)(icon.height * 0.35f);
		questionLabel.centerHorizontal ();
		questionLabel.setText ("do you want to download the");
		questionLabel.style.alignment = TextAnchor.UpperCenter;
		questionLabel.style.normal.textColor = Color.white;
		questionLabel.bottomTo(bottomBarLayout);
		questionLabel.setTopMarginPercent (3f);
		
		PopupManager.getInstance ().AddElement (questionLabel);
		
		Label questionLabel2 = new Label ();
		questionLabel2.setParent (popup_topBar);
		questionLabel2.style.font = this.syvenex;
		// 0.7 of the icon height, twice the 0.35 used by the lines above and below.
		questionLabel2.style.fontSize = (int)(icon.height * 0.7f);
		questionLabel2.centerHorizontal ();
		questionLabel2.setText ("syvenex");
		questionLabel2.style.alignment = TextAnchor.UpperCenter;
		questionLabel2.style.normal.textColor = Color.white;
		questionLabel2.bottomTo(questionLabel);
		questionLabel2.setTopMarginPercent (3f);
		
		PopupManager.getInstance ().AddElement (questionLabel2);
		
		Label questionLabel3 = new Label ();
		questionLabel3.setParent (popup_topBar);
		questionLabel3.style.font = this.ubuntu;
		questionLabel3.style.fontSize = (int)(icon.height * 0.35f);
		questionLabel3.centerHorizontal ();
		questionLabel3.setText ("marker for augmented reality?");
		questionLabel3.style.alignment = TextAnchor.UpperCenter;
		questionLabel3.style.normal.textColor = Color.white;
		questionLabel3.bottomTo(questionLabel2);
		questionLabel3.setTopMarginPercent (5.3f);
		
		PopupManager.getInstance ().AddElement (questionLabel3);
		Button yesButton = new Button ();
		yesButton.setNormalImage ("popup_button_0000_yes");
		yesButton.setParent (popup);
		yesButton.centerHorizontal ();
		yesButton.bottomAligned ();
		yesButton.setBottomMarginPercent (2);
		// Both buttons start centred. YES then moves left by half its width plus 3%, and NOT NOW
		// moves right by the same amounts, so they sit side by side around the centre.
		yesButton.setRightMargin ((int)(yesButton.width / 2f));
		yesButton.setRightMarginPercent (3);
		yesButton.setText ("YES");
		yesButton.style.alignment = TextAnchor.MiddleCenter;
		yesButton.style.normal.textColor = new Color (1f, 1f, 1f, 1f);
		yesButton.style.font = this.ubuntu;
		yesButton.style.fontSize = (int)(yesButton.height * 0.13f);
		yesButton.onClickListener += new EventHandler (yesButton_onClickListener);
		
		PopupManager.getInstance ().AddElement (yesButton);
		
		Button noButton = new Button ();
		noButton.setNormalImage ("popup_button_0001_notnow");
		noButton.setParent (popup);
		noButton.centerHorizontal ();
		noButton.bottomAligned ();
		noButton.setBottomMarginPercent (2);
		noButton.setLeftMargin ((int)(noButton.width / 2f));
		noButton.setLeftMarginPercent (3);
		noButton.setText ("NOT NOW");
		noButton.style.alignment = TextAnchor.MiddleCenter;
		noButton.style.normal.textColor = new Color (1f, 1f, 1f, 1f);
		noButton.style.font = this.ubuntu;
		noButton.style.fontSize = (int)(noButton.height * 0.13f);
		// NOT NOW only dismisses the popup, through the close_popup handler shared with the CLOSE
		// buttons.
		noButton.onClickListener += new EventHandler (close_popup);
		
		PopupManager.getInstance ().AddElement (noButton);
		
		PopupManager.getInstance().show();
	}
	
	/// <summary>
	/// Opens the marker PDF in the browser. It does not call close_popup, so the popup stays until
	/// it is dismissed.
	/// </summary>
	private void yesButton_onClickListener () {
		Application.OpenURL ("http://ringdevice.example/syvenex_marker.pdf");
	}
	
	/// <summary>
	/// Builds the marker popup in the same frame as the download popup (same size, tint and
	/// header), with two tappable rows: download and send by e-mail.
	/// </summary>
	private void marker_onClickListener() {
		Popup popup = new Popup ();
		popup.setHeightPercent (50f);
		popup.setWidthScreenPercent (100);
		popup.setTopMarginPercent (25);
		popup.setScreentTint (new Color (0.2f, 0.2f, 0.2f, 0.75f));
		popup.setBackgroundColor (new Color (0f, 0f, 0f, 1f));
		
		UITexture icon = new UITexture ();
		icon.setNormalImage ("icon_popup_marker");

		Layout popup_topBar = new Layout ();
		popup_topBar.setRect (new Rect (0, 0, popup.width, icon.height + (int)(Screen.height * 0.04f)));
		popup_topBar.setParent (popup);
		popup_topBar.centerHorizontal ();
		popup_topBar.topAligned ();
		PopupManager.getInstance ().AddElement (popup_topBar);
		
		icon.setParent (popup_topBar);
		icon.leftAligned ();
		icon.centerVertical ();
		icon.setLeftMarginPercent (10);
		PopupManager.getInstance ().AddElement (icon);

		Label markerLabel = new Label ();
		markerLabel.setParent (popup_topBar);
		markerLabel.style.font = this.ubuntu;
		markerLabel.style.fontSize = (int)(icon.height * 0.45f);
		markerLabel.centerHorizontal ();
		markerLabel.centerVertical ();
		markerLabel.setText ("get syvenex marker AR");
		markerLabel.style.alignment = TextAnchor.MiddleCenter;
		markerLabel.style.normal.textColor = Color.white;
		markerLabel.style.contentOffset = new Vector2 (Screen.width * 0.05f, -(icon.normalImage.height * 0.45f) * 0.1f);
		
		PopupManager.getInstance ().AddElement (markerLabel);
		
		Layout bottomBarLayout = new Layout ();
		bottomBarLayout.position = new Rect(0, 0, Screen.width, 1);
		bottomBarLayout.setParent (popup);
		bottomBarLayout.bottomTo (popup_topBar);
		bottomBarLayout.setBackgroundColor (new Color (0.537f, 0.552f, 0.564f));
		PopupManager.getInstance ().AddElement (bottomBarLayout);
		
		Layout donwloadLayout = new Layout ();
		// Each row is the header icon's height plus 2% of screen height, and the full popup width.
		donwloadLayout.setRect (new Rect (0,0, popup.width, icon.height + (int)(Screen.height * 0.02f)));
		donwloadLayout.setParent (popup);
		donwloadLayout.setHoverBackgroundColor (new Color (0.5f, 0.5f, 0.5f, 0.1f));
		donwloadLayout.bottomTo (bottomBarLayout);
		donwloadLayout.setTopMarginPercent (4);
		donwloadLayout.onClickListener += new EventHandler (donwloadLayout_onClickListener);
		
		PopupManager.getInstance ().AddElement (donwloadLayout);
		
		UITexture downloadIcon = new UITexture ();
		downloadIcon.setNormalImage ("icon_0008_download");
		downloadIcon.setParent (donwloadLayout);
		downloadIcon.centerVertical ();
		// Lines the row icon up with the header icon, so the header and the rows share one left
		// column.
		downloadIcon.leftAlignedTo (icon);
		
		PopupManager.getInstance ().AddElement (downloadIcon);
			
		Label downloadLabel = new Label ();
		downloadLabel.setParent (donwloadLayout);
		downloadLabel.setText ("download");
		downloadLabel.style.alignment = TextAnchor.MiddleLeft;
		downloadLabel.style.normal.textColor = new Color (1f, 1f, 1f, 1f);
		downloadLabel.style.font = this.ubuntu;
		downloadLabel.style.fontSize = (int)(downloadIcon.height * 0.4f);
		downloadLabel.centerVertical ();
		downloadLabel.rightTo (downloadIcon);
		downloadLabel.setLeftMarginPercent (5);
		
		PopupManager.getInstance ().AddElement (downloadLabel);
		
		Layout emailLayout = new Layout ();
		emailLayout.setRect (new Rect (0,0, popup.width, icon.height + (int)(Screen.height * 0.02f)));
		emailLayout.setParent (popup);
		emailLayout.setHoverBackgroundColor (new Color (0.5f, 0.5f, 0.5f, 0.1f));
		// The e-mail row sits directly under the download row; only the download row has the extra
		// 4% top gap.
		emailLayout.bottomTo (donwloadLayout);
		emailLayout.onClickListener += new EventHandler (emailLayout_onClickListener);
		
		PopupManager.getInstance ().AddElement (emailLayout);
		
		UITexture emailIcon = new UITexture ();
		emailIcon.setNormalImage ("icon_0009_getinemail");
		emailIcon.setParent (emailLayout);
		emailIcon.centerVertical ();
		emailIcon.leftAlignedTo (icon);
		
		PopupManager.getInstance().AddElement (emailIcon);
			
		Label emailLabel = new Label ();
		emailLabel.setParent (emailLayout);
		emailLabel.setText ("send in email");
		emailLabel.style.alignment = TextAnchor.MiddleLeft;
		emailLabel.style.normal.textColor = new Color (1f, 1f, 1f, 1f);
		emailLabel.style.font = this.ubuntu;
		// Sized from downloadIcon, not emailIcon, so both row captions share one font size.
		emailLabel.style.fontSize = (int)(downloadIcon.height * 0.4f);
		emailLabel.centerVertical ();
		emailLabel.rightTo (emailIcon);
		emailLabel.setLeftMarginPercent (5);
		
		PopupManager.getInstance().AddElement (emailLabel);
		
		Button CloseButton = new Button ();
		CloseButton.setNormalImage ("popup_button_close");
		CloseButton.setParent (popup);
		CloseButton.centerHorizontal ();
		CloseButton.bottomAligned ();
		CloseButton.setBottomMarginPercent (3);
		CloseButton.setText ("CLOSE");
		CloseButton.style.alignment = TextAnchor.MiddleCenter;
		CloseButton.style.normal.textColor = new Color (1f, 1f, 1f, 1f);
		CloseButton.style.font = this.ubuntu;
		CloseButton.style.fontSize = (int)(CloseButton.height * 0.2f);
		CloseButton.onClickListener += new EventHandler (close_popup);

		PopupManager.getInstance ().AddElement (CloseButton);
		
		PopupManager.getInstance().show();
	}
	
	/// <summary>
	/// Calls a Java method named sendEmail on Unity's current Android activity, passing a subject
	/// and a body text. AndroidJavaClass works only in an Android player. The popup is not
	/// dismissed here.
	/// </summary>
	private void emailLayout_onClickListener () {
		AndroidJavaClass unityClass;
		AndroidJavaObject unityActivity;
		unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		unityActivity.Call("sendEmail", new object[] {"Syvenex Motion Analyzer - activity tracker and gesture control device", "Download the marker, print it and enjoy the 3D view of Syvenex ring: http://ringdevice.example/marker.html"});
	}
	
	/// <summary>
	/// Dismisses the popup first, then opens the marker PDF in the browser.
	/// </summary>
	private void donwloadLayout_onClickListener () {
		close_popup();
		Application.OpenURL ("http://ringdevice.example/syvenex_marker.pdf");
	}
	
	/// <summary>
	/// Dismisses the popup currently shown by PopupManager; used by CLOSE, NOT NOW and the download
	/// row.
	/// </summary>
	private void close_popup() {
		PopupManager.getInstance ().dismiss ();
	}
	
	/// <summary>
	/// Loads the AR scene through UIManager. The RingTypes_go object kept by Start survives this
	/// load, and the chosen name stays in the "ring" preference.
	/// </summary>
	private void showAR_onClickListener () {
		UIManager.getInstance ().LoadScene ("AR");
	}
	
	private void infoButton_onClickListener ()
	{
		showInfoPopup ();
	}
	
	private void rightLayout_onClickListener()
	{
		nextRing();
	}
	
	private void leftLayout_onClickListener()
	{
		prevRing();
	}
	
	/// <summary>
	/// Calls a Java method named shareLink on the current Android activity with the subject, text
	/// and dialog title fields.
	/// </summary>
	private void shareButton_onClickListener()
	{
		AndroidJavaClass unityClass;
		AndroidJavaObject unityActivity;
		unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		unityActivity.Call("shareLink", new object[] { subject, url, dialogTitle });
	}
	
	/// <summary>
	/// Each lookup matches variant names against the "ring" preference, read again on every line;
	/// Start passes that same stored value as name. If no variant has that name, First throws
	/// InvalidOperationException and the assignments after it never run.
	/// </summary>
	private void setRing(string name)
	{
		intRing.renderer.material = ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().intMat;
		intRing2.renderer.material = ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().intMat;
		extRing.renderer.material = ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().extMat;
		led1.renderer.material = ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().ledMat;
		led2.renderer.material = ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().ledMat;
		modellName = ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().name;
		// Sets actualRing to the restored variant's index, so later nextRing and prevRing calls
		// step from it rather than from 0.
		actualRing = System.Array.FindIndex (ringTypes.types, item => item.name == PlayerPrefs.GetString ("ring"));
		logo.updateNormalImage (ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().logo.name);
		typeLabel.setText (ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First ().name);
		showAR.updateNormalImage (ringTypes.types.Where (item => item.name == PlayerPrefs.GetString ("ring")).First().arImage.name);
	}
	
	/// <summary>
	/// Saves the variant name before applying its materials and images, so the next Start restores
	/// it. typeNum must be within 0 to Length - 1, or array indexing throws before anything is
	/// written.
	/// </summary>
	private void setRing(int typeNum)
	{
		PlayerPrefs.SetString ("ring", ringTypes.types [typeNum].name);	
		intRing.renderer.material = ringTypes.types [typeNum].intMat;
		intRing2.renderer.material = ringTypes.types [typeNum].intMat;
		extRing.renderer.material = ringTypes.types[typeNum].extMat;
		led1.renderer.material = ringTypes.types[typeNum].ledMat;
		led2.renderer.material = ringTypes.types[typeNum].ledMat;
		modellName = ringTypes.types[typeNum].name;
		logo.updateNormalImage (ringTypes.types[typeNum].logo.name);
		typeLabel.setText (ringTypes.types[typeNum].name);
		showAR.updateNormalImage (ringTypes.types[typeNum].arImage.name);
	}
	
	private void nextRing() {
		// Wraps forward. With 4 variants, actualRing 3 gives 3 + 1 == 4, so it resets to 0;
		// otherwise it adds one.
		if (actualRing + 1 == ringTypes.types.Length) {
			actualRing = 0;
		}
		else {
			actualRing ++;
		}
		
		setRing(actualRing);
	}
	
	private void prevRing() {
		// Wraps backward. From 0 it jumps to Length - 1, for example 3 when there are 4 variants;
		// otherwise it subtracts one.
		if (actualRing - 1 < 0) {
			actualRing = ringTypes.types.Length - 1;
		}
		else {
			actualRing --;
		}
		
		setRing(actualRing);
	}
}
