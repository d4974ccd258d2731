/*
 * Measures elapsed time by polling Time.timeSinceLevelLoad rather than by per-frame updates:
 * elapsed time is the current time minus start minus the total paused time. StartTimer must run
 * first. Until then the elapsed getters return the last cached value, which is -1 on a fresh
 * Timer. Toggle reports true once per timeDelay seconds and counts each firing.
 */
using UnityEngine;
public class Timer
{
    private int toggleCounter = 0;
    public bool isStarted = false;
    public bool isPaused = false;
    private double start = -1;
    private double startTime = -1;
    private double seconds = -1;
    private double start_paused_seconds = -1;
    private double paused_seconds = -1;
    private float timeDelay = 0;
    public Timer()
    {
    }
    public void ResetTimer()
    {
        // Clears isStarted, so after any reset, including those from Increment and Decrement, the
        // elapsed getters stop updating until StartTimer runs again.
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;
        start = Time.timeSinceLevelLoad;
        startTime = 0;
        toggleCounter = 0;
    }
    public void ResetToggleCounter()
    {
        toggleCounter = 0;
    }
    public void Stop()
    {
        ResetTimer();
        isPaused = false;
        isStarted = false;
    }
    public int GetToggleCount()
    {
        return toggleCounter;
    }
    public void StartTimer()
    {
        // A second call while the timer is running is ignored, so it cannot restart the count.
        if (isStarted == true)
        {
            return;
        }
        ResetTimer();
        startTime = 0;
        start = Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;
    }
    public void pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }
    public void resume()
    {
        isPaused = false;
        // Adds the length of the pause; pausing at 10 s and resuming at 13 s adds 3.
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
    }
    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }
    public void Increment(float t)
    {
        start += t;
        // Moving start forward shortens the elapsed time. If start passes the current time,
        // elapsed time would go negative, so the timer resets instead.
        if (start > Time.timeSinceLevelLoad)
        {
            ResetTimer();
        }
    }
    public void Decrement(float t)
    {
        start -= t;
        if (start < 0)
        {
            ResetTimer();
        }
    }
    public int GetElapsedTime()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (int)seconds;
        }
        return (int)seconds;
    }
    public float GetElapsedSeconds()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (float)seconds;
        }
        return (float)seconds;
    }
    public bool Toggle()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            // With timeDelay 2, a call at 2.1 s returns true and stores 2.1, and the next true
            // needs 4.1 s or more.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                toggleCounter++;
                return (true);
            }
            return false;
        }
        return false;
    }
}
