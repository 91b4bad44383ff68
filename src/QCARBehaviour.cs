/*
 * Concrete QCAR behaviour whose constructor creates the AndroidUnityPlayer the base class keeps in
 * mAndroidUnityPlayer. RequireComponent makes Unity add a Camera alongside it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
    #region CONSTRUCTOR

    QCARBehaviour()
    {
        mAndroidUnityPlayer = new AndroidUnityPlayer();
    }

    #endregion // CONSTRUCTOR
}
