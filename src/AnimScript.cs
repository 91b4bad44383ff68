/*
 * Exposes a blink event, which ARUI subscribes to. blinkLed raises it, and the null check makes
 * the call a no-op when nobody is subscribed.
 */
using UnityEngine;

public class AnimScript : MonoBehaviour {
  public delegate void LedEventHandler();

  public event LedEventHandler blink;

  public void blinkLed () {
    if (blink != null)
      blink();
  }
}
