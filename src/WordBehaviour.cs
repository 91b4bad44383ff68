/*
 * Concrete, empty WordAbstractBehaviour, created by the factory's AddWordBehaviour.
 */
using UnityEngine;

public class WordBehaviour : WordAbstractBehaviour
{

}
