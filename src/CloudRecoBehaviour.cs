/*
 * Gives CloudRecoAbstractBehaviour a concrete, attachable form without changing any of its
 * behaviour.
 */
using UnityEngine;

public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
{
    
}
