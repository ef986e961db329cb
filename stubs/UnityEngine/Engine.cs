// Stand-in for the Unity engine (not Unity itself): application, time, input, logging, resources,
// the camera and the sprite renderer, as far as the scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    public static class Application {
        public static int loadedLevel { get; internal set; }

        /// <summary>The scene registered as index is loaded at the end of the frame.</summary>
        public static void LoadLevel( int index ) { Host.pendingLevel = index; }

        public static void Quit() { Host.HasQuit = true; }
    }

    public static class Time {
        public static float deltaTime { get { return Host.FrameStep; } }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode {
        None = 0,
        Space = 32,
        Escape = 27,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Mouse0 = 323, Mouse1, Mouse2
    }

    /// <summary>Keys and clicks come from the typed line that the frame applies.</summary>
    public static class Input {
        internal static KeyCode keyDown = KeyCode.None;
        internal static int mouseButtonDown = -1;
        internal static Vector3 mouseWorld;

        public static bool GetKeyDown( KeyCode key ) { return key != KeyCode.None && key == keyDown; }
        /// <summary>
        /// GetKey is true only in the frame that applies the key's typed line, unlike Unity, where
        /// it stays true in every frame the key is held down.
        /// </summary>
        public static bool GetKey( KeyCode key ) { return GetKeyDown( key ); }
        public static bool GetMouseButtonDown( int button ) { return button == mouseButtonDown; }

        /// <summary>The screen point over the world tile that the last mouse line named.</summary>
        public static Vector3 mousePosition {
            get {
                Camera cam = Camera.main;
                return cam == null ? mouseWorld : cam.WorldToScreenPoint( mouseWorld );
            }
        }
    }

    public static class Debug {
        public static void Log( object message ) { Host.Out.WriteLine( message ); }
    }

    public static class Screen {
        /// <summary>
        /// The size is fixed here, whereas Unity reports the actual size of the game window, so
        /// screen and viewport points always scale by these two numbers.
        /// </summary>
        public static int width { get { return 1050; } }
        public static int height { get { return 750; } }
    }

    public static class Resources {
        internal static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        /// <summary>The assets registered under path, in the order they were registered.</summary>
        public static T[] LoadAll<T>( string path ) where T : Object {
            List<T> found = new List<T>();
            foreach ( KeyValuePair<string, Object> asset in assets ) {
                if ( asset.Key == path && asset.Value is T ) { found.Add( (T)asset.Value ); }
            }
            return found.ToArray();
        }
    }

    /// <summary>An orthographic camera looking down the z axis at the world over the fixed screen.</summary>
    public class Camera : Behaviour {
        public float orthographicSize = 5;

        public static Camera main {
            get {
                foreach ( GameObject go in Host.SceneObjects() ) {
                    if ( go.tag != "MainCamera" || !go.activeInHierarchy ) { continue; }
                    Camera cam = go.GetComponent<Camera>();
                    if ( cam != null && cam.enabled ) { return cam; }
                }
                return null;
            }
        }

        float Aspect { get { return Screen.width / (float)Screen.height; } }

        public Vector3 WorldToViewportPoint( Vector3 position ) {
            Vector3 eye = transform.position;
            return new Vector3( ( position.x - eye.x ) / ( 2 * orthographicSize * Aspect ) + 0.5f,
                ( position.y - eye.y ) / ( 2 * orthographicSize ) + 0.5f, position.z - eye.z );
        }

        public Vector3 ViewportToScreenPoint( Vector3 position ) {
            return new Vector3( position.x * Screen.width, position.y * Screen.height, position.z );
        }

        public Vector3 WorldToScreenPoint( Vector3 position ) { return ViewportToScreenPoint( WorldToViewportPoint( position ) ); }

        public Vector3 ScreenToWorldPoint( Vector3 position ) {
            Vector3 eye = transform.position;
            return new Vector3( eye.x + ( position.x / Screen.width - 0.5f ) * 2 * orthographicSize * Aspect,
                eye.y + ( position.y / Screen.height - 0.5f ) * 2 * orthographicSize, eye.z + position.z );
        }

        public Ray ScreenPointToRay( Vector3 position ) {
            Vector3 point = ScreenToWorldPoint( position );
            return new Ray( new Vector3( point.x, point.y, transform.position.z ), new Vector3( 0, 0, 1 ) );
        }
    }

    public class Texture2D : Object {
        public Texture2D( int width, int height ) { }
    }

    public class Sprite : Object {
        /// <summary>
        /// The texture, rect and pivot are ignored and an empty sprite is returned, unlike Unity,
        /// which builds the sprite from that region of the texture.
        /// </summary>
        public static Sprite Create( Texture2D texture, Rect rect, Vector2 pivot ) { return new Sprite(); }
    }

    public class Renderer : Component {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour { }
}
