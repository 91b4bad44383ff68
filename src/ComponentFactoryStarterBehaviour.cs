/*
 * In Awake, installs VuforiaBehaviourComponentFactory as the shared factory, so it is in place
 * before any Start method runs.
 */
using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour {
    #region UNITY_MONOBEHAVIOUR_METHODS
    void Awake()
    {
        BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
    }
    #endregion // UNITY_MONOBEHAVIOUR_METHODS
}
