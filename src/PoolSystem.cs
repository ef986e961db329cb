/*
 * Keeps a stack of prebuilt, inactive objects for each prefab in objects, sized by the matching
 * poolSize entry, so callers borrow and return objects rather than creating them. A request pops
 * an object, moves it to a position and activates it. A return deactivates the object and pushes
 * it back onto the stack recorded in its poolIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PoolSystem : MonoBehaviour {

    public static PoolSystem instance;
    /// <summary>
    /// Parallel to objects: entry i is both the number prebuilt for objects[i] and the cap on how
    /// many its stack holds.
    /// </summary>
    public int[] poolSize;
    public List<GameObject> objects = new List<GameObject>();
    private List<Stack<Poolable>> pools = new List<Stack<Poolable>>();

    void Start() {
        instance = this;

        Transform container = GameObject.FindWithTag("Container").transform;

        for ( int i = 0 ; i < objects.Count ; i++ ) {
            pools.Add( new Stack <Poolable>( poolSize[ i ] ) );
            // The template is deactivated before cloning, so every clone starts inactive.
            objects[i].SetActive(false);
            for ( int j = 0 ; j < poolSize[ i ] ; j++ ) {
                GameObject obj = Instantiate( objects[ i ], new Vector3( 0, 0, 0 ), Quaternion.identity ) as GameObject;
                obj.transform.parent = container;
                Poolable poolable = obj.GetComponent< Poolable >();
                poolable.poolIndex = i;
                pools[ i ].Push(poolable);
                DontDestroyOnLoad(obj);
            }
        }
    }

    public Poolable RequestObject( int fromPool, Vector3 position ) {

        // An empty pool gives null, so callers must check the result.
        if ( pools[ fromPool ].Count == 0 ) {
            print( "Attempted to request an object when there are none left!" );
            return null;
        }

        Poolable requestedObject = pools[ fromPool ].Pop();

        requestedObject.transform.position = position;
        requestedObject.gameObject.SetActive( true );
        return requestedObject;
    }

    public Poolable RequestObject( int fromPool, int x, int y) {

        if ( pools[ fromPool ].Count == 0 ) {
            print( "Attempted to request an object when there are none left!" );
            return null;
        }

        Poolable requestedObject = pools[ fromPool ].Pop();

        // This overload keeps the object's existing z.
        requestedObject.transform.position = new Vector3(x, y, requestedObject.transform.position.z);
        requestedObject.gameObject.SetActive( true );
        return requestedObject;
    }

    public void ReturnObject( Poolable obj ) {
        // A return beyond the pool's size is ignored, and the object stays active and unstacked.
        if ( ( pools[ obj.poolIndex ].Count >= poolSize[ obj.poolIndex ] ) ) {
            return;
        }

        obj.gameObject.SetActive( false );
        pools[ obj.poolIndex ].Push( obj );
    }

}
