/*
 * A concrete TextRecoAbstractBehaviour so text recognition can be attached as a component.
 */
using UnityEngine;

public class TextRecoBehaviour : TextRecoAbstractBehaviour
{

}
