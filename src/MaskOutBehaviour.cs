/*
 * On start, when QCAR is enabled, replaces every material slot on this object's renderer with
 * maskMaterial and keeps the slot count.
 */
using UnityEngine;

public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
    private void Start()
    {
        // When QCAR is not enabled the original materials are left in place.
        if (!QCARRuntimeUtilities.IsQCAREnabled())
            return;

        int materialCount = GetComponent<Renderer>().materials.Length;
        if (materialCount == 1)
        {
            GetComponent<Renderer>().sharedMaterial = maskMaterial;
        }
        else
        {
            // One entry per existing slot, so a renderer with 3 materials gets maskMaterial three
            // times and submeshes stay matched to slots.
            Material[] newMaterials = new Material[materialCount];
            for (int i = 0; i < materialCount; i++)
            {
                newMaterials[i] = maskMaterial;
            }
            GetComponent<Renderer>().sharedMaterials = newMaterials;
        }
    }
}
