/*
 * Attachable VirtualButtonAbstractBehaviour, created by AddVirtualButtonBehaviour.
 */
using UnityEngine;

public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
 
}
