/*
 * In Awake, when QCAR is enabled, removes this object's MeshRenderer and destroys its direct child
 * named "Text" if there is one, so the word's editor mesh and letters stay hidden.
 */
using UnityEngine;

public class TurnOffWordBehaviour : MonoBehaviour
{
    private void Awake ()
    {
        if (!QCARRuntimeUtilities.IsQCAREnabled())
            return;

        MeshRenderer meshRendererMesh = gameObject.GetComponent<MeshRenderer>();
        Destroy(meshRendererMesh);

        Transform letters = transform.FindChild("Text");

        // FindChild returns null when no direct child named "Text" exists, so the object may have
        // no such child.
        if (letters != null) {
            Destroy(letters.gameObject);
        }
    }
}
