using UnityEngine;

/// <summary>
/// One-shot timer on Time.time. IsDone stays false until Start is called, and turns the timer off
/// the first time it returns true.
/// </summary>
public class Timer {

    private float startTime;
    private bool calledStart;

    public Timer() {
       
    }
    /// <summary>
    /// starts the timer. --put this in beginning of a method to measure time.
    /// </summary>
    public void Start() {
        Start(Time.time);
    }

    /// <summary>
    /// Lets the count start from a given time instead of now.
    /// </summary>
    public void Start(float time)
    {
        calledStart = true;
        startTime = time;
    }

    public void TurnOff()
    {
        calledStart = false;
    }

    public bool IsDone(float waitTime) {
        if(!calledStart)
        { return false; }

        bool isDone = Time.time - startTime >= waitTime;
        if(isDone) {
            calledStart = false;
        }
        return isDone;
    }

}
