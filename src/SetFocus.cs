/*
 * On start, asks the camera device for continuous autofocus, recording that mode only when the
 * first request reports success.
 */
using UnityEngine;

public class SetFocus : MonoBehaviour {

  CameraDevice.FocusMode mFocusMode;
  bool mFlashEnabled;

  void Start()
  {
    if (CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO))
    {
      mFocusMode = CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO;
    }

    CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
  }


}
