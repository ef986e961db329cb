// Stand-in for the Unity engine (not Unity itself): objects, components, transforms and the
// behaviours that receive the engine's messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    [AttributeUsage( AttributeTargets.Field )]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage( AttributeTargets.Field )]
    public sealed class HideInInspector : Attribute { }

    public class Object {
        static int lastInstanceId;

        readonly int instanceId = --lastInstanceId;
        string objectName = string.Empty;
        internal bool destroyed;

        public string name {
            get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
            set { Component c = this as Component; if ( c != null ) { c.gameObject.name = value; } else { objectName = value; } }
        }

        public int GetInstanceID() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals( object other ) { return ReferenceEquals( this, other ); }
        public override int GetHashCode() { return instanceId; }

        // A destroyed object compares equal to null, as in the engine.
        static bool IsNull( Object o ) { return ReferenceEquals( o, null ) || o.destroyed; }
        public static bool operator ==( Object a, Object b ) {
            bool aNull = IsNull( a ), bNull = IsNull( b );
            if ( aNull || bNull ) { return aNull && bNull; }
            return ReferenceEquals( a, b );
        }
        public static bool operator !=( Object a, Object b ) { return !( a == b ); }
        public static implicit operator bool( Object o ) { return !IsNull( o ); }

        public static Object Instantiate( Object original, Vector3 position, Quaternion rotation ) {
            // The rotation argument is ignored here, unlike Unity, which gives the copy that
            // rotation.
            return Host.Instantiate( original, position );
        }

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy( Object obj ) {
            if ( !IsNull( obj ) ) { Host.QueueDestroy( obj ); }
        }

        /// <summary>Only root objects survive a scene load this way.</summary>
        public static void DontDestroyOnLoad( Object target ) {
            GameObject go = target as GameObject ?? ( (Component)target ).gameObject;
            if ( go.transform.parent == null ) { go.dontDestroyOnLoad = true; }
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        internal bool assetRoot;
        bool activeSelfValue = true;
        Transform transformValue;

        public string tag = "Untagged";

        public GameObject() : this( "New Game Object" ) { }

        public GameObject( string name, params Type[] components ) {
            this.name = name;
            transformValue = new Transform();
            Attach( transformValue );
            Host.Created( this );
            for ( int i = 0 ; i < components.Length ; i++ ) {
                AddComponent( components[ i ] );
            }
        }

        public Transform transform { get { return transformValue; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy {
            get { return activeSelfValue && ( transformValue.parent == null || transformValue.parent.gameObject.activeInHierarchy ); }
        }

        internal bool IsAsset { get { return transformValue.root.gameObject.assetRoot; } }

        public void SetActive( bool value ) {
            if ( activeSelfValue == value ) { return; }
            activeSelfValue = value;
            Host.Refresh( this );
        }

        void Attach( Component c ) {
            c.owner = this;
            components.Add( c );
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }

        public Component AddComponent( Type type ) {
            if ( type == typeof( Transform ) ) { return transformValue; }
            Component c = (Component)Activator.CreateInstance( type, true );
            if ( c is RectTransform ) {
                // A UI object swaps its plain transform for a rect transform, keeping its place.
                Transform old = transformValue;
                c.owner = this;
                components[ 0 ] = c;
                transformValue = (Transform)c;
                transformValue.TakeOver( old );
                return c;
            }
            Attach( c );
            Host.Added( c );
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent( typeof( T ) ); }

        public Component GetComponent( Type type ) {
            for ( int i = 0 ; i < components.Count ; i++ ) {
                if ( !components[ i ].destroyed && type.IsInstanceOfType( components[ i ] ) ) { return components[ i ]; }
            }
            return null;
        }

        public T GetComponentInChildren<T>() {
            List<T> found = new List<T>();
            Collect( this, found, false, true );
            return found.Count > 0 ? found[ 0 ] : default( T );
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>( false ); }

        public T[] GetComponentsInChildren<T>( bool includeInactive ) {
            List<T> found = new List<T>();
            Collect( this, found, includeInactive, false );
            return found.ToArray();
        }

        // Depth first, the object itself before its children; inactive objects are skipped unless asked for.
        static bool Collect<T>( GameObject go, List<T> found, bool includeInactive, bool firstOnly ) {
            if ( !includeInactive && !go.activeInHierarchy ) { return false; }
            for ( int i = 0 ; i < go.components.Count ; i++ ) {
                Component c = go.components[ i ];
                if ( !c.destroyed && c is T ) {
                    found.Add( (T)(object)c );
                    if ( firstOnly ) { return true; }
                }
            }
            for ( int i = 0 ; i < go.transform.childCount ; i++ ) {
                if ( Collect( go.transform.GetChild( i ).gameObject, found, includeInactive, firstOnly ) ) { return true; }
            }
            return false;
        }

        /// <summary>The first active scene object with the tag, or null.</summary>
        public static GameObject FindWithTag( string tag ) {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach ( GameObject go in Host.SceneObjects() ) {
                if ( go.tag == tag && go.activeInHierarchy ) { return go; }
            }
            return null;
        }
    }

    public class Component : Object {
        internal GameObject owner;
        internal bool awoken;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>( bool includeInactive ) { return owner.GetComponentsInChildren<T>( includeInactive ); }
    }

    /// <summary>
    /// The world position is the parent's plus the local one; rotation and scale do not move children.
    /// </summary>
    public class Transform : Component {
        Transform parentValue;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position {
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public Transform parent {
            get { return parentValue; }
            set { SetParent( value, true ); }
        }

        public Transform root { get { return parentValue == null ? this : parentValue.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild( int index ) { return children[ index ]; }

        public void SetParent( Transform newParent ) { SetParent( newParent, true ); }

        public void SetParent( Transform newParent, bool worldPositionStays ) {
            Vector3 world = position;
            if ( parentValue != null ) { parentValue.children.Remove( this ); }
            parentValue = newParent;
            if ( newParent != null ) { newParent.children.Add( this ); }
            // Only the world position is kept here; Unity also keeps the world rotation and scale
            // when worldPositionStays is true.
            if ( worldPositionStays ) { position = world; }
            Host.Refresh( gameObject );
        }

        internal void Detach() {
            if ( parentValue != null ) { parentValue.children.Remove( this ); }
            parentValue = null;
        }

        internal void TakeOver( Transform old ) {
            localPosition = old.localPosition;
            localScale = old.localScale;
            parentValue = old.parentValue;
            if ( parentValue != null ) { parentValue.children[ parentValue.children.IndexOf( old ) ] = this; }
            children.AddRange( old.children );
            foreach ( Transform child in children ) { child.parentValue = this; }
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component {
        bool enabledValue = true;
        internal bool enableSent;
        internal bool started;

        public bool enabled {
            get { return enabledValue; }
            set {
                if ( enabledValue == value ) { return; }
                enabledValue = value;
                Host.UpdateState( this );
            }
        }
    }

    public class Coroutine {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal bool done;
        internal int startFrame;
    }

    public class MonoBehaviour : Behaviour {

        public Coroutine StartCoroutine( string methodName ) {
            System.Reflection.MethodInfo method = Host.FindMethod( GetType(), methodName, Type.EmptyTypes );
            return Host.StartCoroutine( this, methodName, (IEnumerator)method.Invoke( this, null ) );
        }

        public void StopCoroutine( string methodName ) { Host.StopCoroutines( this, methodName ); }

        public static void print( object message ) { Debug.Log( message ); }
    }
}
