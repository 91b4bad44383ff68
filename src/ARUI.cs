/*
 * Drives the screen shown while looking for the AR marker: it builds a full-screen overlay, a hand
 * hint, four corner guide frames and a close button, then reacts to marker events. When the marker
 * is found it hides the overlay and hand and plays the "Assembly" animation once the marker object
 * is active. When it is lost it shows them again, returns to "Idle" and stops the LED glow. The
 * glow is run by the blinkLed coroutine, started by AnimScript's blink event, and blinkEnabled is
 * the flag shared between the marker handlers and that coroutine. setRing picks the ring materials
 * from the "ring" PlayerPrefs value.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class ARUI : MonoBehaviour {

  public Font ubuntu;

  /// <summary>
  /// Created in CreateGUI and toggled by the marker handlers, so CreateGUI must run before any
  /// marker event arrives.
  /// </summary>
  private Layout overlay;

  public DefaultTrackableEventHandler marker;

  public Animator animator;

  public AnimScript animScript;

  public Glow11.Glow11 glowScript;

  public GameObject intRing;
  public GameObject extRing;
  public GameObject led1;
  public GameObject led2;

  private UITexture hand;

  private bool blinkEnabled = true;

  private void Start () {

    CreateGUI();

    setRing();

    // markerFound fires after the tracker has enabled the child renderers, while markerLostPre
    // fires before they are disabled.
    marker.markerFound += new DefaultTrackableEventHandler.EventHandler(marker_markerFound);
    marker.markerLostPre += new DefaultTrackableEventHandler.EventHandler(marker_markerLost);

    animScript.blink += new AnimScript.LedEventHandler(animScript_blink);

    // Starts the LED glow at zero so nothing shines until blinkLed runs.
    glowScript.settings.innerStrength = 0f;
  }

  void setRing () {
    
    RingTypes ringTypes= GameObject.Find("RingTypes_go").GetComponent<RingTypes>();

    // Looks up the RingTypes entry whose name equals the stored "ring" preference. First throws
    // InvalidOperationException when no entry matches, so the saved name must exist in
    // RingTypes.types.
    intRing.renderer.material = ringTypes.types.Where(item => item.name == PlayerPrefs.GetString("ring")).First().intMat;
    extRing.renderer.material = ringTypes.types.Where(item => item.name == PlayerPrefs.GetString("ring")).First().extMat;
    led1.renderer.material = ringTypes.types.Where(item => item.name == PlayerPrefs.GetString("ring")).First().ledMat;
    led2.renderer.material = ringTypes.types.Where(item => item.name == PlayerPrefs.GetString("ring")).First().ledMat;
  }

  void marker_markerLost (GameObject go) {
    hand.enable = true;
    overlay.enable = true;

    animator.Play("Idle");
    
    blinkEnabled = false;
    // The string form of StopCoroutine stops every blinkLed started by name on this behaviour. It
    // ends the loop at once rather than waiting for the while check on blinkEnabled.
    StopCoroutine("blinkLed");
    glowScript.settings.innerStrength = 0f;
  }

  void animScript_blink () {
    StartCoroutine("blinkLed");
  }

  /// <summary>
  /// Blinks twice, then blinks again every 5 s while blinkEnabled holds. Each ramp up sets
  /// innerStrength to i*0.2 for i = 0..9 (0 to 1.8), and each ramp down runs i = 10..0 (2.0 to 0).
  /// Every step waits at least 0.01 s, so at 60 fps a 10-step ramp lasts roughly 10 frames, about
  /// 0.17 s.
  /// </summary>
  IEnumerator blinkLed () {

    for (int i=0; i < 10; i++) {
      glowScript.settings.innerStrength = i * 0.2f;
      yield return new WaitForSeconds(0.01f);
    }

    yield return new WaitForSeconds(0.3f);

    for (int i=10; i >= 0; i--) {
      glowScript.settings.innerStrength = i * 0.2f;
      yield return new WaitForSeconds(0.01f);
    }

    yield return new WaitForSeconds(0.3f);

    for (int i=0; i < 10; i++) {
      glowScript.settings.innerStrength = i * 0.2f;
      yield return new WaitForSeconds(0.01f);
    }

    yield return new WaitForSeconds(0.3f);

    for (int i=10; i >= 0; i--) {
      glowScript.settings.innerStrength = i * 0.2f;
      yield return new WaitForSeconds(0.01f);
    }

    // The flag is read only here, so clearing it ends the loop after the current wait and ramp
    // finish.
    while (blinkEnabled) {

      yield return new WaitForSeconds(5f);

      for (int i=0; i < 10; i++) {
        glowScript.settings.innerStrength = i * 0.2f;
        yield return new WaitForSeconds(0.01f);
      }

      yield return new WaitForSeconds(0.3f);

      for (int i=10; i >= 0; i--) {
        glowScript.settings.innerStrength = i * 0.2f;
        yield return new WaitForSeconds(0.01f);
      }
    }
  }

  void marker_markerFound (GameObject go) {
    
    hand.enable = false;
    overlay.enable = false;

    blinkEnabled = true;

    // The marker object may not yet be active in the hierarchy when this event fires, so the
    // animation is started from a coroutine that waits for it.
    StartCoroutine("playAnim", go);
  }

  IEnumerator playAnim (GameObject go) {
    // Polls once per frame until the object becomes active; playing the animator before then would
    // not take effect on the inactive object.
    while (!go.activeInHierarchy) {
      Debug.Log("NOT ACTIVE");
      yield return null;
    }

    animator.Play("Assembly");
  }

  private void CreateGUI () {

    overlay = new Layout();
    // Covers the whole screen with half-transparent black, hidden while the marker is tracked.
    overlay.setRect(new Rect(0, 0, Screen.width, Screen.height));
    overlay.setBackgroundColor(new Color(0, 0, 0, 0.5f));
    UIManager.getInstance().AddElement(overlay);

    hand = new UITexture();
    hand.setNormalImage("AR_hand_marker");
    hand.leftAligned();
    hand.bottomAligned();
    UIManager.getInstance().AddElement(hand);

    Button closeButton = new Button();
    closeButton.setNormalImage("close_AR_button_normal");
    closeButton.setHoverImage("close_AR_button_hover");
    closeButton.centerHorizontal();
    closeButton.bottomAligned();
    closeButton.setBottomMarginPercent(3f);
    closeButton.setText("CLOSE");
    closeButton.style.alignment = TextAnchor.MiddleCenter;
    closeButton.style.normal.textColor = new Color(1f, 1f, 1f, 1f);
    closeButton.style.font = ubuntu;
    // The font size is 20% of the button's height at this point, for example a 100 px tall button
    // gives size 20.
    closeButton.style.fontSize = (int)(closeButton.height * .2f);
    closeButton.onClickListener += new EventHandler(closeButton_onClickListener);
    UIManager.getInstance().AddElement(closeButton);

    UITexture TL = new UITexture();
    TL.setNormalImage("AR_guide_frame_0000_TL");
    TL.leftAligned();
    TL.topAligned();
    UIManager.getInstance().AddElement(TL);

    UITexture TR = new UITexture();
    TR.setNormalImage("AR_guide_frame_0001_TR");
    TR.rightAligned();
    TR.topAligned();
    UIManager.getInstance().AddElement(TR);

    UITexture BL = new UITexture();
    BL.setNormalImage("AR_guide_frame_0002_BL");
    BL.leftAligned();
    BL.bottomAligned();
    UIManager.getInstance().AddElement(BL);

    UITexture BR = new UITexture();
    BR.setNormalImage("AR_guide_frame_0003_BR");
    BR.rightAligned();
    BR.bottomAligned();
    UIManager.getInstance().AddElement(BR);
  }

  private void closeButton_onClickListener() {
    UIManager.getInstance().LoadScene("main");
  }

  private void OnDestroy () {
    // Removing a new delegate instance works because delegates are compared by target and method.
    // This stops events from reaching a destroyed object.
    marker.markerFound -= new DefaultTrackableEventHandler.EventHandler(marker_markerFound);
    marker.markerLostPre -= new DefaultTrackableEventHandler.EventHandler(marker_markerLost);

    animScript.blink -= new AnimScript.LedEventHandler(animScript_blink);

    blinkEnabled = false;
    StopCoroutine("blinkLed");
  }
}
