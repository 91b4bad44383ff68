/*
 * An empty concrete subclass that makes DataSetLoadAbstractBehaviour attachable to a GameObject.
 */
using UnityEngine;

public class DataSetLoadBehaviour : DataSetLoadAbstractBehaviour
{

}
