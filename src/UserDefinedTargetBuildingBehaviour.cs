/*
 * Makes UserDefinedTargetBuildingAbstractBehaviour attachable without adding behaviour.
 */
using UnityEngine;

public class UserDefinedTargetBuildingBehaviour : UserDefinedTargetBuildingAbstractBehaviour
{

}
