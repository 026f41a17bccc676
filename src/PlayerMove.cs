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
        // Time runs at double speed to drive the wave.
        timer+= Time.deltaTime*2f;
    }

    //プレイヤーのｙ軸の関数
    public float YPosition(float OffSet)
    {
        float Speed = 0;
        // An empty SinSpeed gives 0/0, which is NaN.
        for (int i = 0; i < SinSpeed.Length; i++)
        {
            Speed += Mathf.Sin(SinSpeed[i] * Mathf.Deg2Rad * timer+MoveLoopping/SinSpeed.Length+OffSet/2.5f)/SinSpeed.Length;
        }
        Speed *= YMoveSize;
        return Speed;
    }
}
