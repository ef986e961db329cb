/*
 * Component holding an integer pool index that any code may read or set.
 */
using UnityEngine;

public class Poolable : MonoBehaviour 
{
    public int poolIndex { get; set; }
}
