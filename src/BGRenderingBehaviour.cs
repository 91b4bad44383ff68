/*
 * A concrete subclass of BGRenderingAbstractBehaviour with no added members, so it can be attached
 * as a component.
 */
using UnityEngine;

public class BGRenderingBehaviour : BGRenderingAbstractBehaviour
{

}
