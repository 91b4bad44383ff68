// Stand-in for the QCAR (Vuforia) AR library, the phone's camera and tracker: the base behaviours
// that src/ extends, the component factory, the runtime switch, the camera's focus modes and the
// target status that the camera reports. It sees nothing: the start says when the marker is found
// or lost.
using System.Collections.Generic;
using UnityEngine;

public abstract class QCARAbstractBehaviour : MonoBehaviour
{
	protected AndroidUnityPlayer mAndroidUnityPlayer;
}

public class AndroidUnityPlayer
{
}

public abstract class BGRenderingAbstractBehaviour : MonoBehaviour { }
public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }
public abstract class DataSetLoadAbstractBehaviour : MonoBehaviour { }
public abstract class KeepAliveAbstractBehaviour : MonoBehaviour { }
public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour { }
public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
public abstract class WebCamAbstractBehaviour : MonoBehaviour { }

public abstract class MaskOutAbstractBehaviour : MonoBehaviour
{
	public Material maskMaterial;
}

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public abstract class TrackableBehaviour : MonoBehaviour
{
	public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

	private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler> ();

	public string TrackableName { get; set; }
	public Status CurrentStatus { get; private set; } = Status.UNKNOWN;

	public void RegisterTrackableEventHandler (ITrackableEventHandler handler) => handlers.Add (handler);

	/// <summary>The camera's report; on a change every registered handler hears the old and the new status.</summary>
	public void SetStatus (Status status)
	{
		Status previous = CurrentStatus;
		if (previous == status)
			return;
		CurrentStatus = status;
		foreach (ITrackableEventHandler handler in handlers.ToArray ())
			handler.OnTrackableStateChanged (previous, status);
	}
}

public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MarkerAbstractBehaviour : TrackableBehaviour { }
public abstract class WordAbstractBehaviour : TrackableBehaviour { }

public interface IBehaviourComponentFactory
{
	MaskOutAbstractBehaviour AddMaskOutBehaviour (GameObject gameObject);
	VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour (GameObject gameObject);
	TurnOffAbstractBehaviour AddTurnOffBehaviour (GameObject gameObject);
	ImageTargetAbstractBehaviour AddImageTargetBehaviour (GameObject gameObject);
	MarkerAbstractBehaviour AddMarkerBehaviour (GameObject gameObject);
	MultiTargetAbstractBehaviour AddMultiTargetBehaviour (GameObject gameObject);
	CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour (GameObject gameObject);
	WordAbstractBehaviour AddWordBehaviour (GameObject gameObject);
}

/// <summary>The factory through which behaviours are added to the objects of an AR scene.</summary>
public static class BehaviourComponentFactory
{
	public static IBehaviourComponentFactory Instance { get; set; }
}

public static class QCARRuntimeUtilities
{
	/// <summary>Device setting: whether the AR runtime runs on this device.</summary>
	public static bool Enabled = true;

	public static bool IsQCAREnabled () => Enabled;
}

public class CameraDevice
{
	public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO, FOCUS_MODE_INFINITY, FOCUS_MODE_MACRO }

	public static CameraDevice Instance { get; } = new CameraDevice ();

	/// <summary>Device setting: the focus modes that the camera supports.</summary>
	public List<FocusMode> SupportedModes = new List<FocusMode> ((FocusMode[])System.Enum.GetValues (typeof (FocusMode)));
	public FocusMode CurrentMode { get; private set; }

	public bool SetFocusMode (FocusMode mode)
	{
		bool supported = SupportedModes.Contains (mode);
		if (supported)
			CurrentMode = mode;
		Engine.Print ("camera focus mode " + mode + (supported ? "" : " not supported"));
		return supported;
	}
}
