/*
 * Moves a spawned object left along the same wave as the surfer, using its own x for the wave
 * offset and sitting YPos below it, while its Point value falls by 20 per second. On first contact
 * with an object tagged Play it pays out through MainManager.ScoreAdd and switches to pattern 1,
 * spinning and flying up and to the left until it passes y = 30.
 */
using UnityEngine;

public class PeoPlePoint : MonoBehaviour
{
    int pattern = 0;

    public float XMoveSpeed = 1.0f;
    public float YPos = -1.0f;
    public float Point = 100;
    public GameObject Manager;

    float Rota = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (pattern)
        {
            case 0:
                transform.position = new Vector3(transform.position.x - XMoveSpeed * Time.deltaTime, YPos + Manager.GetComponent<PlayerMove>().YPosition(transform.position.x), YPos * 0.01f);
                Point -= Time.deltaTime * 20;
                if (transform.position.x < -20)
                {
                    Destroy(gameObject);
                }
                break;
            case 1:
                Rota += Time.deltaTime * 360 * 50;
                transform.rotation = Quaternion.Euler(0, 0, Rota);

                transform.position += new Vector3(-100 * Time.deltaTime, 30 * Time.deltaTime);
                if(transform.position.y>30)
                {
                    Destroy(gameObject);
                }
                break;

        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Play")
        {
            if (pattern == 0)
            {
                // The payout is never below 20: Point 150 after 3 s gives 90, and after 8 s it has
                // gone negative and gives 20.
                Manager.GetComponent<MainManager>().ScoreAdd(Mathf.Max(20, Mathf.RoundToInt(Point)));
                pattern++;
            }
        }
    }
}
