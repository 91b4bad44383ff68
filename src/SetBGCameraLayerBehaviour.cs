/*
 * Attachable subclass of SetBGCameraLayerAbstractBehaviour; Unity adds a Camera with it because of
 * RequireComponent.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class SetBGCameraLayerBehaviour : SetBGCameraLayerAbstractBehaviour
{

}
