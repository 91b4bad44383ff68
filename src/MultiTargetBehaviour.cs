/*
 * Concrete MultiTargetAbstractBehaviour with no additions, added by the factory for multi targets.
 */
using UnityEngine;

public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
{

}
