using UnityEngine;
using UnityEngine.UI;

public class @await : MonoBehaviour {
    private float cnt;
    /// <summary>
    /// Starts true, so await_finish reports done before start is ever called.
    /// </summary>
    private bool flag = true;

    public @await () {
    }
    public void start (float time) {
        cnt = time;
        flag = false;
    }

    void Update () {
        if (!flag) {
           cnt-= Time.deltaTime;
           if (cnt<=0f) {
                cnt = 0f;
                flag = true;
           }
        }
    }
    public bool await_finish() {
     return flag;
    }
}
