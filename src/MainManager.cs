/*
 * Runs the main play scene. It moves the surfer from keyboard input along a wave supplied by the
 * PlayerMove component on this object, spawns scoring people and damaging enemies at the right
 * edge, and tracks hit points, invulnerability and score. SceneChange holds the state: 0 is play,
 * 5 and 6 run the clear fade, and 10 and 11 run the loss fade, each ending with
 * GameOver_Manager.ClearFlag set and the GameOver scene loaded. Spawned objects call back into
 * Damage and ScoreAdd through their Manager field, and this object also needs await and SEPlay
 * components.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainManager : MonoBehaviour
{
    [SerializeField]
    private GameObject Player;
    float PlayerYBase;
    [SerializeField]
    private GameObject Peoples;
    [SerializeField]
    private GameObject Enemy;

    [SerializeField]
    private GameObject HealtObj;
    int Healt = 9;
    [SerializeField]
    int MaxHealt = 9;

    int score;
    [SerializeField]
    private TextMesh ScoreText;
    [SerializeField]
    private GameObject FadeObj;
    [SerializeField]
    private GameObject DamageFade;

    [SerializeField]
    private Sprite People2Image;
    [SerializeField]
    private Sprite Enemy2Image;

    [SerializeField]
    private int MaxScore = 4000;


    int SceneChange = 0;

    /// <summary>
    /// Seconds of invulnerability left after a hit; Damage sets it to 2 and ignores hits while it
    /// is above 0.
    /// </summary>
    float Muteki;

    float PlayerSpeed;
    float PlayerSpeedPlus=1;
    float PlayerSpeedMax=8f;

    float PlayerSpeedY;
    float PlayerPosX = 0;
    float PlayerPosY = 0;

    int SameRandom = 100;
    float SameRandomStep = 50;

    float SameSpeedOffset;

    // Use this for initialization
    void Start()
    {
        PlayerYBase = Player.transform.position.y;
        Healt = MaxHealt;
        HealtObj.GetComponent<Healt>().Startini(Healt);      
        ScoreText.text = "あと" + MaxScore + "ポイント";
    }

    // Update is called once per frame
    void Update()
    {
        switch(SceneChange)
        {
            case 5:
                // Starts the await component and a 2-second fade of FadeObj to white, then moves
                // to state 6, which polls await_finish every frame before marking a clear and
                // loading GameOver.
                this.GetComponent<await>().start(2f);
                FadeObj.GetComponent<ColorFade>().ColorChange(Color.white, 2);
                SceneChange++;
                break;
            case 6:
                if (this.GetComponent<await>().await_finish())
                {
                    GameOver_Manager.ClearFlag = true;
                    SceneManager.LoadScene("GameOver");
                }
                break;
            case 10:
                this.GetComponent<await>().start(2f);
                FadeObj.GetComponent<ColorFade>().ColorChange(Color.black, 2);
                SceneChange++;
                break;
            case 11:
                if (this.GetComponent<await>().await_finish())
                {
                    GameOver_Manager.ClearFlag = false;
                    SceneManager.LoadScene("GameOver");
                }
                break;

        }

        if (SceneChange==0)
        {
            if (Muteki > 0)
            {
                Muteki -= Time.deltaTime;
                if (Muteki < 1)
                {
                    // In the last second of invulnerability the player alternates red and white
                    // every 0.05 s, and before that yellow and white every 0.125 s; with Muteki
                    // set to 2, each pattern lasts about one second.
                    if (Muteki % 0.1 < 0.05f)
                    {
                        Player.GetComponent<ColorFade>().ColorChange(Color.red);
                    }
                    else
                    {
                        Player.GetComponent<ColorFade>().ColorChange(Color.white);
                    }
                }
                else
                {
                    if (Muteki % 0.25 < 0.125)
                    {
                        Player.GetComponent<ColorFade>().ColorChange(Color.yellow);
                    }
                    else
                    {
                        Player.GetComponent<ColorFade>().ColorChange(Color.white);
                    }
                }

            }
            else
            {
                // The instant ColorChange runs every frame outside invulnerability, which also
                // cancels any timed animation on the player's ColorFade.
                Player.GetComponent<ColorFade>().ColorChange(Color.white);
            }
            int key = 0;
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
            {
                key--;
            }
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
            {
                key++;
            }

            // Pressing against the current direction adds twice the acceleration, so turning round
            // is quicker than speeding up.
            if (PlayerSpeed > 0 && key < 0)
            {
                PlayerSpeed += key * PlayerSpeedPlus * 2;
            }
            else if (PlayerSpeed < 0 && key > 0)
            {
                PlayerSpeed += key * PlayerSpeedPlus * 2;
            }
            else
            {
                PlayerSpeed += key * PlayerSpeedPlus;
            }
            // A constant 0.1 is subtracted each frame without time scaling, so with no key held
            // the surfer drifts left; the clamp allows speeds from -8.5 to 8.
            PlayerSpeed -= 0.1f;
            PlayerSpeed = Mathf.Clamp(PlayerSpeed, -PlayerSpeedMax - 0.5f, PlayerSpeedMax);
            PlayerPosX += PlayerSpeed * Time.deltaTime;
            if (PlayerPosX < -7.5f) { PlayerSpeed = 0; PlayerPosX = -7.5f; }
            if (PlayerPosX > 7.5f) { PlayerSpeed = 0; PlayerPosX = 7.5f; }
            // Reaching either edge at ±7.5 also zeroes speed. The surfer's base height is the wave
            // at its x plus the starting height, and the vertical offset below is added on top.
            Player.transform.position = new Vector3(PlayerPosX, GetComponent<PlayerMove>().YPosition(PlayerPosX) + PlayerYBase, 0);

            key = 0;
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
            {
                key++;
            }
            if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
            {
                key--;
            }
            PlayerSpeedY += key * PlayerSpeedPlus;
            // Vertical speed gains 1 per frame while a key is held and loses 0.2 per frame toward
            // zero, so holding up nets +0.8 per frame until the clamp at 8.
            if (PlayerSpeedY > 0)
            {
                PlayerSpeedY = Mathf.Max(0, PlayerSpeedY - 0.2f);
            }
            else
            {
                PlayerSpeedY = Mathf.Min(0, PlayerSpeedY + 0.2f);
            }

            PlayerSpeedY = Mathf.Clamp(PlayerSpeedY, -PlayerSpeedMax, PlayerSpeedMax);
            PlayerPosY += PlayerSpeedY * Time.deltaTime;
            if (PlayerPosY < -2f) { PlayerSpeedY = 0; PlayerPosY = -2f; }
            if (PlayerPosY > 2f) { PlayerSpeedY = 0; PlayerPosY = 2f; }
            Player.transform.position += new Vector3(0, PlayerPosY, PlayerPosY * 0.01f);

            // This is about a 3% chance per frame during play; 30% of the people spawned use the
            // alternate sprite, and their points are a whole number from 80 to 199.
            if (Random.Range(0, 100) < 3)
            {
                GameObject obj = Instantiate(Peoples);
                if (Random.Range(0, 10) < 3)
                {
                    obj.GetComponent<SpriteRenderer>().sprite = People2Image;
                }
                obj.transform.position = new Vector3(10, 0, 0);
                obj.GetComponent<PeoPlePoint>().XMoveSpeed = Random.Range(3f, 8f);
                obj.GetComponent<PeoPlePoint>().YPos = Random.Range(0f, -4f);
                obj.GetComponent<PeoPlePoint>().Point = Random.Range(80, 200);
                obj.GetComponent<PeoPlePoint>().Manager = gameObject;
            }
        }


        // Enemies keep spawning during play and during the loss states 10 and 11, but not during
        // the clear states 5 and 6.
        if (SceneChange < 3 || SceneChange > 9)
        {

            // Each try succeeds with a chance of 1 in SameRandom, which falls by 1 per frame and
            // rises by the rounded SameRandomStep after every spawn; for example, starting from
            // 100, a spawn when it has fallen to 60 raises it to 110.
            SameRandom--;
            // SameRandomStep drops by 0.5 per second; once below 20 the game switches to fast mode.
            SameRandomStep -= Time.deltaTime / 2f;
            if (SameRandomStep < 20)
            {
                // In fast mode sharks move 50 faster, up to 5 spawn tries run per frame, and
                // SameRandomStep is 0 so spawns no longer slow down.
                SameSpeedOffset = 50;
                SameRandomStep = 0;
            }
            int spawnTries = 1;
            if (SameSpeedOffset == 50)
            {
                spawnTries = 5;
            }
            for (int i = 0; i < spawnTries; i++)
            {
                if (Random.Range(0, SameRandom) < 1)
                {
                    SameRandom += Mathf.RoundToInt(SameRandomStep);
                    GameObject obj = Instantiate(Enemy);
                    if (Random.Range(0, 10) < 3)
                    {
                        obj.GetComponent<SpriteRenderer>().sprite = Enemy2Image;
                    }
                    obj.transform.position = new Vector3(10, 0, 0);
                    obj.GetComponent<Enemy>().XMoveSpeed = Random.Range(SameSpeedOffset + 8f, SameSpeedOffset + 12f);
                    obj.GetComponent<Enemy>().YPos = Random.Range(0f, -4f);
                    obj.GetComponent<Enemy>().Manager = gameObject;
                }
            }
        }
    }
    public void Damage()
    {
        if(SceneChange==0)
        {
            if (Muteki <= 0)
            {
                GetComponent<SEPlay>().SePlay(2);
                // Adds 0.8 alpha to the DamageFade overlay and fades it back out over 0.2 s.
                DamageFade.GetComponent<SpriteRenderer>().color += new Color(0, 0, 0, 0.8f);
                DamageFade.GetComponent<ColorFade>().Fadeout(0.2f);
                Healt--;
                HealtObj.GetComponent<Healt>().HPUpdate(Healt);
                Muteki = 2f;
                if (Healt <= 0)
                {
                    // Zeroing SameRandomStep puts the next frame into fast enemy mode, so enemies
                    // rush across during the loss fade.
                    SameRandomStep = 0;
                    SceneChange = 10;
                }
            }
        }
    }
    public void ScoreAdd(int i)
    {
        // The sound plays on every call, but points count only during play. Example: with MaxScore
        // 4000, a score of 3900 plus 150 reaches 4050 and starts the clear sequence.
        GetComponent<SEPlay>().SePlay(1);
        if (SceneChange == 0)
        {
            score += i;
            if (score >= MaxScore)
            {
                ScoreText.text = "ゲームクリア";
                SceneChange = 5;
            }
            else
            {
                ScoreText.text = "あと" + (MaxScore - score) + "ポイント";
            }
        }
    }
}
