/*
 * A concrete CylinderTargetAbstractBehaviour with no additions. VuforiaBehaviourComponentFactory
 * adds it for cylinder targets.
 */
using UnityEngine;

public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{

}
