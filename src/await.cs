/*
 * Countdown timer: start sets the seconds left, each Update subtracts frame time, and await_finish
 * turns true once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class @await : MonoBehaviour {
    private float cnt;
    /// <summary>
    /// Starts true, so a timer that was never started reads as finished.
    /// </summary>
    private bool finished = true;

    public @await () {
    }
    public void start (float time) {
        cnt = time;
        finished = false;
    }

    void Update () {
        if (!finished) {
           cnt-= Time.deltaTime;
           if (cnt<=0f) {
                cnt = 0f;
                finished = true;
           }
        }
    }
    public bool await_finish() {
     return finished;
    }
}
