/*
 * On start, asks the Vuforia camera for continuous autofocus. mFocusMode is set to that mode only
 * when the request succeeds; otherwise it keeps its default value.
 */
using UnityEngine;

public class AndroidShare : MonoBehaviour {

  private static string subject = "Subject";
  private static string url = "http://www.index.hu";
  private static string dialogTitle = "Share ARcus app";

  private CameraDevice.FocusMode mFocusMode;
  private bool mFlashEnabled;

  void Start() {
    if (CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO))
    {
      // If continuous autofocus mode is supported use that one
      mFocusMode = CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO;
    }
  }

  void Update () {
    
  }

  void OnGUI() {
  }
}
