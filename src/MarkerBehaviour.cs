/*
 * Attachable form of MarkerAbstractBehaviour, created by AddMarkerBehaviour in the factory.
 */
using UnityEngine;

public class MarkerBehaviour : MarkerAbstractBehaviour
{

}
