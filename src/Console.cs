using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Keeps the last MAX_LINES messages on one label and hides the label delayUntilFade seconds after
/// the latest write.
/// </summary>
public class Console : MonoBehaviour {

    public static Console instance;

    public Text label;

    private int MAX_LINES = 6;

    private bool turnOff = false;

    private List<string> buffer = new List<string>();

    public float delayUntilFade = 1;

    void Start() {
        // The static instance is only set in Start, so WriteLine calls made before then through
        // instance find null.
        instance = this;
        label.text = string.Empty;

        timer = new Timer();
    }

    public void WriteLine( string line ) {
        // Restarts the fade timer so each new line gets the full delay. Stopping by name only
        // works because the coroutine was started by its name string. A Hide before this line is
        // spent, so the new line shows and fades.
        turnOff = false;
        StopCoroutine( "StartTimer" );
        StartCoroutine( "StartTimer" );
        AddToBuffer( line + "\n" );
        DisplayBuffer();
    }

    private void AddToBuffer( string line ) {
        // Drops the oldest line once six are held, so at most six lines are ever shown.
        if ( buffer.Count == MAX_LINES ) {
            buffer.RemoveAt( 0 );
        }
        buffer.Add( line );
    }

    private void DisplayBuffer() {
        string line = string.Empty;
        for ( int i = 0 ; i < buffer.Count ; i++ ) {
            line += buffer[ i ];
        }

        label.text = line;
        label.gameObject.SetActive( true );
    }

    /// <summary>
    /// Makes the running timer hide the label on its next frame. The next WriteLine clears the flag.
    /// </summary>
    public void Hide() {
        turnOff = true;
        buffer.Clear();
    }

    private Timer timer;
    public IEnumerator StartTimer() {

        timer.Start();

        while ( true ) {
            if ( timer.IsDone( delayUntilFade ) || turnOff ) {
                label.gameObject.SetActive( false );
                turnOff = false;
                yield break;
            }

            yield return null;
        }
    }
}
