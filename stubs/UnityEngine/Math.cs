// Stand-in for the Unity engine (not Unity itself): vectors, colours, Mathf and Random as the scripts call them.
using System;

namespace UnityEngine {

    public struct Vector2 {
        public float x, y;

        public Vector2( float x, float y ) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2( 0, 0 ); } }
        public static Vector2 up { get { return new Vector2( 0, 1 ); } }
        public static Vector2 right { get { return new Vector2( 1, 0 ); } }

        public float sqrMagnitude { get { return x * x + y * y; } }
        public float magnitude { get { return (float)Math.Sqrt( sqrMagnitude ); } }

        public void Normalize() {
            float m = magnitude;
            if ( m > 1e-5f ) { x /= m; y /= m; } else { x = 0; y = 0; }
        }

        public static Vector2 Lerp( Vector2 a, Vector2 b, float t ) {
            t = Mathf.Clamp01( t );
            return new Vector2( a.x + ( b.x - a.x ) * t, a.y + ( b.y - a.y ) * t );
        }

        public static Vector2 operator +( Vector2 a, Vector2 b ) { return new Vector2( a.x + b.x, a.y + b.y ); }
        public static Vector2 operator -( Vector2 a, Vector2 b ) { return new Vector2( a.x - b.x, a.y - b.y ); }
        public static Vector2 operator -( Vector2 a ) { return new Vector2( -a.x, -a.y ); }
        public static Vector2 operator *( Vector2 a, float d ) { return new Vector2( a.x * d, a.y * d ); }
        public static Vector2 operator *( float d, Vector2 a ) { return new Vector2( a.x * d, a.y * d ); }
        public static Vector2 operator /( Vector2 a, float d ) { return new Vector2( a.x / d, a.y / d ); }
        public static bool operator ==( Vector2 a, Vector2 b ) { return ( a - b ).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=( Vector2 a, Vector2 b ) { return !( a == b ); }
        public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0 ); }
        public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }

        public override bool Equals( object other ) { return other is Vector2 && x.Equals( ( (Vector2)other ).x ) && y.Equals( ( (Vector2)other ).y ); }
        public override int GetHashCode() { return x.GetHashCode() ^ ( y.GetHashCode() << 2 ); }
        public override string ToString() { return string.Format( "({0:F1}, {1:F1})", x, y ); }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
        public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }
        public static Vector3 up { get { return new Vector3( 0, 1, 0 ); } }
        public static Vector3 right { get { return new Vector3( 1, 0, 0 ); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt( sqrMagnitude ); } }

        public void Normalize() {
            float m = magnitude;
            if ( m > 1e-5f ) { x /= m; y /= m; z /= m; } else { x = 0; y = 0; z = 0; }
        }

        public static Vector3 Lerp( Vector3 a, Vector3 b, float t ) {
            t = Mathf.Clamp01( t );
            return new Vector3( a.x + ( b.x - a.x ) * t, a.y + ( b.y - a.y ) * t, a.z + ( b.z - a.z ) * t );
        }

        public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
        public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
        public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
        public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
        public static Vector3 operator *( float d, Vector3 a ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
        public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }
        public static bool operator ==( Vector3 a, Vector3 b ) { return ( a - b ).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=( Vector3 a, Vector3 b ) { return !( a == b ); }

        public override bool Equals( object other ) { return other is Vector3 && ( (Vector3)other ).x.Equals( x ) && ( (Vector3)other ).y.Equals( y ) && ( (Vector3)other ).z.Equals( z ); }
        public override int GetHashCode() { return x.GetHashCode() ^ ( y.GetHashCode() << 2 ) ^ ( z.GetHashCode() >> 2 ); }
        public override string ToString() { return string.Format( "({0:F1}, {1:F1}, {2:F1})", x, y, z ); }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }
    }

    public struct Color {
        public float r, g, b, a;

        public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color( float r, float g, float b ) : this( r, g, b, 1 ) { }

        public static Color white { get { return new Color( 1, 1, 1, 1 ); } }
        public static Color black { get { return new Color( 0, 0, 0, 1 ); } }
        public static Color red { get { return new Color( 1, 0, 0, 1 ); } }
        public static Color green { get { return new Color( 0, 1, 0, 1 ); } }
        public static Color cyan { get { return new Color( 0, 1, 1, 1 ); } }

        /// <summary>
        /// Channels are compared exactly here, whereas Unity's Color equality allows a small
        /// tolerance, so two nearly equal colours that Unity calls equal differ in this stub.
        /// </summary>
        public static bool operator ==( Color a, Color b ) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
        public static bool operator !=( Color a, Color b ) { return !( a == b ); }
        public override bool Equals( object other ) { return other is Color && this == (Color)other; }
        public override int GetHashCode() { return r.GetHashCode() ^ ( g.GetHashCode() << 2 ) ^ ( b.GetHashCode() >> 2 ) ^ ( a.GetHashCode() >> 1 ); }
        public override string ToString() { return string.Format( "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a ); }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf {
        public static float Abs( float f ) { return Math.Abs( f ); }
        public static int Abs( int value ) { return Math.Abs( value ); }
        public static float Max( float a, float b ) { return a > b ? a : b; }
        public static int Max( int a, int b ) { return a > b ? a : b; }
        public static float Min( float a, float b ) { return a < b ? a : b; }
        public static int Min( int a, int b ) { return a < b ? a : b; }
        // Unity rounds halves to the even number, as Math.Round does.
        public static float Round( float f ) { return (float)Math.Round( f ); }
        public static int RoundToInt( float f ) { return (int)Math.Round( f ); }
        public static float Clamp01( float value ) { return value < 0 ? 0 : ( value > 1 ? 1 : value ); }
    }

    public static class Random {
        static System.Random generator = new System.Random();

        public static void InitState( int seed ) { generator = new System.Random( seed ); }

        /// <summary>The maximum is exclusive; an empty range returns min.</summary>
        public static int Range( int min, int max ) {
            if ( max <= min ) { return min; }
            return generator.Next( min, max );
        }

        /// <summary>Both ends are inclusive.</summary>
        public static float Range( float min, float max ) {
            double t = generator.Next( 0, 0x1000001 ) / (double)0x1000000;
            return (float)( min + ( max - min ) * t );
        }
    }

    public struct Ray {
        public Vector3 origin, direction;

        public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit {
    }

    public static class Physics {
        // The stand-in has no colliders, so no ray hits anything.
        public static bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance ) {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
