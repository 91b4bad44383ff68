/*
 * Concrete KeepAlive behaviour. The attribute makes Unity add a QCARBehaviour to the same object
 * when this one is added.
 */
using UnityEngine;

[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{

}
