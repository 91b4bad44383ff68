/*
 * Concrete WebCamAbstractBehaviour; RequireComponent makes Unity attach a Camera to the same
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{

}
