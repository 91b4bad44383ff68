/*
 * Links a Vuforia trackable on the same object to the scene. In Start it registers with the
 * TrackableBehaviour. On each status change, DETECTED, TRACKED and EXTENDED_TRACKED count as found
 * and every other status as lost. Each case raises its Pre event, then enables or disables all
 * child renderers and colliders, then raises the plain event. Listeners that need the content
 * visible should use markerFound, and those that must act before it disappears should use
 * markerLostPre; ARUI uses exactly these two.
 */
using UnityEngine;


/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour,
                                        ITrackableEventHandler
{
    #region PRIVATE_MEMBER_VARIABLES

    /// <summary>
    /// Set only in Start; the found and lost methods read its TrackableName for logging.
    /// </summary>
    private TrackableBehaviour mTrackableBehaviour;

    #endregion // PRIVATE_MEMBER_VARIABLES

    #region UNITY_MONOBEHAVIOUR_METHODS

    private void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        // Without a TrackableBehaviour on this object there is no registration, so none of the
        // events below ever fire.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    #endregion // UNITY_MONOBEHAVIOUR_METHODS

    #region PUBLIC_METHODS

    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // Any other status, such as NOT_FOUND, takes the lost branch, including repeated reports
        // of the same lost state.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
       // Each event is checked for null because raising one with no subscribers would throw.
       if (markerFoundPre != null) {
        markerFoundPre(gameObject);
       }
            OnTrackingFound();
       if (markerFound != null) {
        markerFound(gameObject);
       }
          
        }
        else
        {
       if (markerLostPre != null) {
        markerLostPre(gameObject);
       }
            OnTrackingLost();
       if (markerLost != null) {
        markerLost(gameObject);
       }
          
            
        }
    }

    #endregion // PUBLIC_METHODS

    #region PRIVATE_METHODS

    private void OnTrackingFound()
    {
        // Passing true also collects components on inactive children, so content under disabled
        // objects is switched as well.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        // Enable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = true;

        // Enable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = true;

        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }

    /// <summary>
    /// Every event passes this handler's own GameObject, so listeners can tell which marker
    /// changed.
    /// </summary>
    public delegate void EventHandler(GameObject go);

    public event EventHandler markerFound;
    public event EventHandler markerLost;
    public event EventHandler markerFoundPre;
    public event EventHandler markerLostPre;


    /// <summary>
    /// Mirrors OnTrackingFound, turning off the same set of child renderers and colliders.
    /// </summary>
    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        // Disable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = false;

        // Disable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = false;

        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
    }

    #endregion // PRIVATE_METHODS
}
