/*
 * Implements IBehaviourComponentFactory. Each method adds the concrete subclass for one abstract
 * Vuforia behaviour to the given GameObject and returns it typed as that abstract base.
 * ComponentFactoryStarterBehaviour installs it in Awake. Each call adds a new component, and none
 * checks whether one is already present.
 */
using UnityEngine;

/// <summary>
/// A factory that creates Vuforia Behaviours
/// </summary>
public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
{
    /// <summary>
    /// The added MaskOutBehaviour runs its own Start later, so its material swap happens after this
    /// method returns, not inside it.
    /// </summary>
    public MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject)
    {
      return gameObject.AddComponent<MaskOutBehaviour>();
    }

    public VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<VirtualButtonBehaviour>();
    }

    public TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject)
    {
        // The added TurnOffBehaviour destroys the object's MeshRenderer and MeshFilter in its
        // Awake when QCAR is enabled.
        return gameObject.AddComponent<TurnOffBehaviour>();
    }

    public ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<ImageTargetBehaviour>();
    }

    public MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<MarkerBehaviour>();
    }

    public MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<MultiTargetBehaviour>();
    }
    
    public CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<CylinderTargetBehaviour>();
    }
    
    /// <summary>
    /// The returned WordBehaviour is empty, so everything it does comes from WordAbstractBehaviour.
    /// </summary>
    public WordAbstractBehaviour AddWordBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<WordBehaviour>();
    }
}
