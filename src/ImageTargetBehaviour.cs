/*
 * Gives ImageTargetAbstractBehaviour an attachable concrete type; the factory adds it for image
 * targets.
 */
using UnityEngine;

public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
{

}
