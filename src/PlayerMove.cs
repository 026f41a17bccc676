/*
 * Supplies the wave height that the surfer and spawned people ride, as an average of sine waves
 * whose time base advances at twice real time.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
    [SerializeField]
    private float[] SinSpeed;

    [SerializeField]
    private float MoveLoopping=2f;
    [SerializeField]
    private float YMoveSize = 0.5f;

    float timer;

    private void Update()
    {
        timer+= Time.deltaTime*2f;
    }

    //プレイヤーのｙ軸の関数
    public float YPosition(float OffSet)
    {
        float YPos = 0;
        // An empty SinSpeed leaves YPos at 0.
        for (int i = 0; i < SinSpeed.Length; i++)
        {
            // Averaging keeps the sum within ±1 before scaling by YMoveSize, and OffSet/2.5 shifts
            // the phase by x position.
            YPos += Mathf.Sin(SinSpeed[i] * Mathf.Deg2Rad * timer+MoveLoopping/SinSpeed.Length+OffSet/2.5f)/SinSpeed.Length;
        }
        YPos *= YMoveSize;
        return YPos;
    }
}
