// Stand-in for the Unity engine (not Unity itself): the host's part. It keeps the scene's objects,
// sends the engine's messages, instantiates and destroys, loads the registered scenes, and runs the
// frame loop on typed lines, printing the world and the changed texts as a text screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.UI;

namespace UnityEngine {

    public static class Host {
        public static TextWriter Out = System.Console.Out;
        /// <summary>Frames run after the one that applies a typed line.</summary>
        public static int FramesAfterInput = 4;
        /// <summary>
        /// Every frame advances Time.time and Time.deltaTime by this fixed step, whereas Unity
        /// measures the real time each frame took.
        /// </summary>
        public static float FrameStep = 0.1f;
        /// <summary>Set by Application.Quit; the run stops running frames.</summary>
        public static bool HasQuit;
        /// <summary>Exceptions that a message threw; the engine logs them and goes on.</summary>
        public static int Exceptions { get; private set; }

        internal static int pendingLevel = -1;
        static readonly List<Action> scenes = new List<Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static int suspended;

        #region registration
        /// <summary>Adds the scene that build creates; the first one added is index 0.</summary>
        public static void AddScene( Action build ) { scenes.Add( build ); }

        /// <summary>A new prefab asset, found by Resources.LoadAll under path. Assets get no messages.</summary>
        public static GameObject CreatePrefab( string path, string name ) {
            GameObject go = new GameObject( name );
            go.assetRoot = true;
            Resources.assets.Add( new KeyValuePair<string, Object>( path, go ) );
            return go;
        }
        #endregion

        #region objects and messages
        internal static void Created( GameObject go ) { objects.Add( go ); }

        internal static void Added( Component c ) {
            components.Add( c );
            UpdateState( c );
        }

        internal static IEnumerable<GameObject> SceneObjects() {
            for ( int i = 0 ; i < objects.Count ; i++ ) {
                if ( !objects[ i ].destroyed && !objects[ i ].IsAsset ) { yield return objects[ i ]; }
            }
        }

        /// <summary>Brings each component under go up to date with its object's active state.</summary>
        internal static void Refresh( GameObject go ) {
            if ( go.destroyed ) { return; }
            foreach ( Component c in go.components.ToArray() ) { UpdateState( c ); }
            for ( int i = 0 ; i < go.transform.childCount ; i++ ) { Refresh( go.transform.GetChild( i ).gameObject ); }
        }

        /// <summary>Awake once the object is active, then OnEnable / OnDisable as it turns on and off.</summary>
        internal static void UpdateState( Component c ) {
            if ( c.destroyed || suspended > 0 || c.owner.IsAsset ) { return; }
            bool active = c.owner.activeInHierarchy;
            if ( active && !c.awoken ) {
                c.awoken = true;
                Send( c, "Awake" );
                if ( c.destroyed ) { return; }
            }
            Behaviour b = c as Behaviour;
            if ( b == null ) { return; }
            bool on = active && b.enabled && c.awoken;
            if ( on && !b.enableSent ) {
                b.enableSent = true;
                Send( b, "OnEnable" );
            } else if ( !on && b.enableSent ) {
                b.enableSent = false;
                Send( b, "OnDisable" );
            }
            if ( !active && b is MonoBehaviour ) { StopCoroutines( (MonoBehaviour)b, null ); }
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod( Type type, string name, Type[] parameters ) {
            string key = type.FullName + "." + name + parameters.Length;
            MethodInfo found;
            if ( methods.TryGetValue( key, out found ) ) { return found; }
            for ( Type t = type ; t != null && found == null ; t = t.BaseType ) {
                found = t.GetMethod( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null );
            }
            methods[ key ] = found;
            return found;
        }

        static void Send( Component c, string message, params object[] args ) {
            Type[] types = Array.ConvertAll( args, a => a.GetType() );
            MethodInfo method = FindMethod( c.GetType(), message, types );
            if ( method == null ) { return; }
            try {
                method.Invoke( c, args );
            } catch ( TargetInvocationException e ) {
                LogException( e.InnerException );
            }
        }

        static void LogException( Exception e ) {
            Exceptions++;
            Out.WriteLine( e.GetType().Name + ": " + e.Message );
            Out.WriteLine( e.StackTrace );
        }
        #endregion

        #region instantiate
        internal static Object Instantiate( Object original, Vector3 position ) {
            GameObject source = original as GameObject ?? ( (Component)original ).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            suspended++;
            GameObject clone;
            try {
                clone = CloneObjects( source, map );
                foreach ( KeyValuePair<Object, Object> pair in map ) {
                    if ( pair.Key is Component && !( pair.Key is Transform ) ) { CopyFields( pair.Key, pair.Value, map, 0 ); }
                }
                clone.name = source.name + "(Clone)";
                clone.transform.position = position;
            } finally {
                suspended--;
            }
            foreach ( KeyValuePair<Object, Object> pair in map ) {
                if ( pair.Value is Component && !( pair.Value is Transform ) ) { components.Add( (Component)pair.Value ); }
            }
            Refresh( clone );
            return map[ original ];
        }

        static GameObject CloneObjects( GameObject source, Dictionary<Object, Object> map ) {
            GameObject clone = new GameObject( source.name );
            clone.tag = source.tag;
            clone.SetActive( source.activeSelf );
            map[ source ] = clone;
            if ( source.transform is RectTransform ) { clone.AddComponent( typeof( RectTransform ) ); }
            map[ source.transform ] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            for ( int i = 1 ; i < source.components.Count ; i++ ) {
                Component original = source.components[ i ];
                if ( original.destroyed ) { continue; }
                Component copy = (Component)Activator.CreateInstance( original.GetType(), true );
                copy.owner = clone;
                clone.components.Add( copy );
                map[ original ] = copy;
            }
            for ( int i = 0 ; i < source.transform.childCount ; i++ ) {
                GameObject child = CloneObjects( source.transform.GetChild( i ).gameObject, map );
                child.transform.SetParent( clone.transform, false );
            }
            return clone;
        }

        static readonly Dictionary<Type, List<FieldInfo>> serializedFields = new Dictionary<Type, List<FieldInfo>>();

        // Public or [SerializeField] instance fields, down the whole class chain.
        static List<FieldInfo> SerializedFields( Type type ) {
            List<FieldInfo> fields;
            if ( serializedFields.TryGetValue( type, out fields ) ) { return fields; }
            fields = new List<FieldInfo>();
            for ( Type t = type ; t != null && t != typeof( MonoBehaviour ) && t != typeof( object ) ; t = t.BaseType ) {
                foreach ( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
                    if ( f.IsInitOnly || f.IsNotSerialized ) { continue; }
                    if ( !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null ) { continue; }
                    if ( !IsSerializable( f.FieldType ) ) { continue; }
                    fields.Add( f );
                }
            }
            serializedFields[ type ] = fields;
            return fields;
        }

        static bool IsSerializable( Type type ) {
            if ( type.IsArray ) { return type.GetArrayRank() == 1 && IsSerializable( type.GetElementType() ); }
            if ( type.IsGenericType && type.GetGenericTypeDefinition() == typeof( List<> ) ) { return IsSerializable( type.GetGenericArguments()[ 0 ] ); }
            if ( type.IsPrimitive || type.IsEnum || type == typeof( string ) || typeof( Object ).IsAssignableFrom( type ) ) { return true; }
            if ( type.Namespace == "UnityEngine" && type.IsValueType ) { return true; }
            return !type.IsAbstract && !type.IsInterface && !type.IsGenericType && type.IsDefined( typeof( SerializableAttribute ), false )
                && !typeof( Delegate ).IsAssignableFrom( type );
        }

        static void CopyFields( object from, object to, Dictionary<Object, Object> map, int depth ) {
            foreach ( FieldInfo f in SerializedFields( from.GetType() ) ) {
                f.SetValue( to, CopyValue( f.GetValue( from ), f.FieldType, map, depth ) );
            }
        }

        // Unity references into the copied tree point at their copies; serializable values are copied deeply.
        static object CopyValue( object value, Type type, Dictionary<Object, Object> map, int depth ) {
            if ( typeof( Object ).IsAssignableFrom( type ) ) {
                Object mapped;
                return value != null && map.TryGetValue( (Object)value, out mapped ) ? mapped : value;
            }
            if ( value == null || type.IsValueType || type == typeof( string ) ) { return value; }
            if ( depth > 7 ) { return null; }
            if ( type.IsArray ) {
                Array source = (Array)value;
                Array copy = Array.CreateInstance( type.GetElementType(), source.Length );
                for ( int i = 0 ; i < source.Length ; i++ ) { copy.SetValue( CopyValue( source.GetValue( i ), type.GetElementType(), map, depth + 1 ), i ); }
                return copy;
            }
            if ( value is IList ) {
                IList list = (IList)Activator.CreateInstance( type );
                Type element = type.GetGenericArguments()[ 0 ];
                foreach ( object item in (IList)value ) { list.Add( CopyValue( item, element, map, depth + 1 ) ); }
                return list;
            }
            object instance = Activator.CreateInstance( value.GetType(), true );
            CopyFields( value, instance, map, depth + 1 );
            return instance;
        }
        #endregion

        #region destroy
        internal static void QueueDestroy( Object obj ) {
            if ( !toDestroy.Contains( obj ) ) { toDestroy.Add( obj ); }
        }

        static void DestroyNow( Object obj ) {
            if ( obj.destroyed ) { return; }
            GameObject go = obj as GameObject;
            if ( go == null ) {
                Component c = (Component)obj;
                // Destroying a Transform here destroys its whole game object, whereas Unity
                // refuses to destroy a Transform component and logs an error instead.
                if ( c is Transform ) { go = c.gameObject; } else { DestroyComponent( c ); return; }
            }
            for ( int i = go.transform.childCount - 1 ; i >= 0 ; i-- ) { DestroyNow( go.transform.GetChild( i ).gameObject ); }
            foreach ( Component c in go.components.ToArray() ) { DestroyComponent( c ); }
            go.transform.Detach();
            go.destroyed = true;
        }

        static void DestroyComponent( Component c ) {
            if ( c.destroyed ) { return; }
            Behaviour b = c as Behaviour;
            if ( b != null && b.enableSent ) {
                b.enableSent = false;
                Send( b, "OnDisable" );
            }
            if ( c.awoken ) { Send( c, "OnDestroy" ); }
            if ( c is MonoBehaviour ) { StopCoroutines( (MonoBehaviour)c, null ); }
            c.destroyed = true;
            if ( !( c is Transform ) ) { c.owner.components.Remove( c ); }
        }
        #endregion

        #region coroutines
        internal static Coroutine StartCoroutine( MonoBehaviour owner, string name, IEnumerator routine ) {
            if ( !owner.gameObject.activeInHierarchy ) {
                Debug.Log( "Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!" );
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, methodName = name, routine = routine, startFrame = Time.frameCount };
            coroutines.Add( co );
            StepCoroutine( co );
            return co;
        }

        internal static void StopCoroutines( MonoBehaviour owner, string name ) {
            foreach ( Coroutine co in coroutines ) {
                if ( co.owner == (object)owner && ( name == null || co.methodName == name ) ) { co.done = true; }
            }
        }

        // yield return null waits a frame; the end of the routine ends it.
        static void StepCoroutine( Coroutine co ) {
            try {
                // The yielded value is never read, so whatever a routine yields, it resumes on the
                // next frame, unlike Unity, which honours yield instructions such as waiting for
                // seconds or for another coroutine.
                if ( !co.routine.MoveNext() ) { co.done = true; }
            } catch ( Exception e ) {
                co.done = true;
                LogException( e );
            }
        }
        #endregion

        #region frames and scenes
        static void LoadScene( int index ) {
            pendingLevel = -1;
            foreach ( GameObject go in new List<GameObject>( SceneObjects() ) ) {
                if ( go.transform.parent == null && !go.dontDestroyOnLoad ) { DestroyNow( go ); }
            }
            int first = objects.Count;
            suspended++;
            try {
                scenes[ index ]();
            } finally {
                suspended--;
            }
            for ( int i = first ; i < objects.Count ; i++ ) {
                Refresh( objects[ i ] );
            }
            Application.loadedLevel = index;
            foreach ( Component c in components.ToArray() ) {
                if ( !c.destroyed && !c.owner.IsAsset ) { Send( c, "OnLevelWasLoaded", index ); }
            }
            Prune();
        }

        static void Prune() {
            objects.RemoveAll( o => o.destroyed );
            components.RemoveAll( c => c.destroyed );
            coroutines.RemoveAll( c => c.done );
        }

        /// <summary>One frame: Start where due, Update, coroutines, then the destroys and a scene load.</summary>
        public static void Frame() {
            // The frame loop sends only Start and Update; unlike Unity, no FixedUpdate or
            // LateUpdate is ever called.
            List<Behaviour> running = new List<Behaviour>();
            foreach ( Component c in components ) {
                Behaviour b = c as Behaviour;
                if ( b != null && b.enableSent && !b.owner.IsAsset ) { running.Add( b ); }
            }
            foreach ( Behaviour b in running ) {
                if ( !b.destroyed && b.enableSent && !b.started ) {
                    b.started = true;
                    Send( b, "Start" );
                }
            }
            foreach ( Behaviour b in running ) {
                if ( !b.destroyed && b.enableSent && b.started ) { Send( b, "Update" ); }
            }
            foreach ( Coroutine co in coroutines.ToArray() ) {
                if ( co.done || co.startFrame == Time.frameCount ) { continue; }
                if ( co.owner.destroyed || !co.owner.gameObject.activeInHierarchy ) { co.done = true; continue; }
                StepCoroutine( co );
            }
            while ( toDestroy.Count > 0 ) {
                Object obj = toDestroy[ 0 ];
                toDestroy.RemoveAt( 0 );
                DestroyNow( obj );
            }
            if ( pendingLevel >= 0 ) { LoadScene( pendingLevel ); }
            Prune();
            Input.keyDown = KeyCode.None;
            Input.mouseButtonDown = -1;
            Time.frameCount++;
            Time.time += FrameStep;
        }

        /// <summary>Loads scene 0 and runs the frames that follow it; returns the first screen.</summary>
        public static string Boot() {
            LoadScene( 0 );
            return RunFrames( FramesAfterInput + 1 );
        }

        /// <summary>Applies one typed line in a frame, runs the frames after it, and returns the screen.</summary>
        public static string Step( string line ) {
            string[] words = line.Trim().Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
            KeyCode key;
            int x, y;
            if ( words.Length == 0 ) {
            } else if ( words[ 0 ] == "click" && words.Length == 2 ) {
                Click( words[ 1 ] );
            } else if ( words[ 0 ] == "mouse" && words.Length == 3 && int.TryParse( words[ 1 ], out x ) && int.TryParse( words[ 2 ], out y ) ) {
                Input.mouseWorld = new Vector3( x, y, 0 );
                Input.mouseButtonDown = 0;
            } else if ( words.Length == 1 && Enum.TryParse( words[ 0 ], true, out key ) && !char.IsDigit( words[ 0 ][ 0 ] ) ) {
                Input.keyDown = key;
            } else {
                Out.WriteLine( "Not understood: " + line );
            }
            return RunFrames( FramesAfterInput + 1 );
        }

        static void Click( string name ) {
            foreach ( Component c in components.ToArray() ) {
                Button button = c as Button;
                if ( button != null && !button.destroyed && button.name == name && button.enableSent && button.interactable ) {
                    button.onClick.Invoke();
                    return;
                }
            }
            Out.WriteLine( "No active, interactable button named " + name + "." );
        }

        static string RunFrames( int count ) {
            for ( int i = 0 ; i < count && !HasQuit ; i++ ) { Frame(); }
            return ScreenText();
        }

        /// <summary>Boots, then takes a line at a time from input until it ends or the game quits.</summary>
        public static void Run( TextReader input ) {
            Out.Write( Boot() );
            string line;
            while ( !HasQuit && ( line = input.ReadLine() ) != null ) {
                Out.WriteLine( "> " + line );
                Out.Write( Step( line ) );
            }
        }
        #endregion

        #region screen
        public const int ScreenWidth = 21, ScreenHeight = 15;
        static readonly Regex richText = new Regex( "</?(color|b|i|size|material)(=[^>]*)?>" );

        /// <summary>
        /// The world around the main camera, a character a tile (the first letter of the topmost visible
        /// sprite there), headed by its lower-left tile; then each active text that changed, as NAME: text.
        /// </summary>
        public static string ScreenText() {
            StringBuilder s = new StringBuilder();
            Camera cam = Camera.main;
            if ( cam != null ) {
                int left = Mathf.RoundToInt( cam.transform.position.x ) - ScreenWidth / 2;
                int bottom = Mathf.RoundToInt( cam.transform.position.y ) - ScreenHeight / 2;
                char[,] cells = new char[ ScreenWidth, ScreenHeight ];
                int[,] order = new int[ ScreenWidth, ScreenHeight ];
                for ( int x = 0 ; x < ScreenWidth ; x++ ) {
                    for ( int y = 0 ; y < ScreenHeight ; y++ ) { cells[ x, y ] = ' '; order[ x, y ] = int.MinValue; }
                }
                foreach ( Component c in components ) {
                    SpriteRenderer r = c as SpriteRenderer;
                    // A sprite tinted black cannot be told from the black background.
                    if ( r == null || r.destroyed || !r.enabled || r.sprite == null || r.color.a <= 0 || r.owner.IsAsset
                        || ( r.color.r <= 0 && r.color.g <= 0 && r.color.b <= 0 )
                        || !r.owner.activeInHierarchy || string.IsNullOrEmpty( r.sprite.name ) ) { continue; }
                    int x = Mathf.RoundToInt( r.transform.position.x ) - left;
                    int y = Mathf.RoundToInt( r.transform.position.y ) - bottom;
                    if ( x < 0 || y < 0 || x >= ScreenWidth || y >= ScreenHeight || r.sortingOrder < order[ x, y ] ) { continue; }
                    cells[ x, y ] = r.sprite.name[ 0 ];
                    order[ x, y ] = r.sortingOrder;
                }
                s.AppendLine( "world from " + left + "," + bottom );
                for ( int y = ScreenHeight - 1 ; y >= 0 ; y-- ) {
                    for ( int x = 0 ; x < ScreenWidth ; x++ ) { s.Append( cells[ x, y ] ); }
                    s.AppendLine();
                }
            }
            foreach ( Component c in components ) {
                Text t = c as Text;
                if ( t == null || t.destroyed || t.owner.IsAsset ) { continue; }
                if ( !t.enableSent ) { t.lastShown = null; continue; }
                string shown = richText.Replace( t.text ?? string.Empty, string.Empty ).TrimEnd();
                if ( shown == t.lastShown ) { continue; }
                t.lastShown = shown;
                if ( shown.Length > 0 ) { s.AppendLine( t.name + ": " + shown.Replace( "\n", "\n  " ) ); }
            }
            return s.ToString();
        }
        #endregion
    }
}
