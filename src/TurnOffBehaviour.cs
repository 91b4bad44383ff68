/// <summary>
/// TurnOff script that turns of the mesh a fields of view that is visible.
/// </summary>


using UnityEngine;

public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
    private void Awake ()
    {   
        if (!QCARRuntimeUtilities.IsQCAREnabled())
            return;

        // Removing the renderer and filter hides the mesh only while QCAR runs.
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        Destroy(meshRenderer);


        MeshFilter meshFilter = GetComponent<MeshFilter>();
        Destroy(meshFilter);
    }
}
