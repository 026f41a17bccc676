/*
 * Runs the result screen chosen by the static ClearFlag, which MainManager sets before loading
 * this scene and which keeps its value across scene loads. Start prepares the losing look, and
 * Update steps a Switch counter through stages: show the result, wait for any key, fade obj in
 * over 2 s, then load Title once the await component reports done. Switch is incremented past the
 * last case, so nothing repeats.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver_Manager : MonoBehaviour
{
    [SerializeField]
    private GameObject obj;
    public static bool ClearFlag = true;
    [SerializeField]
    private TextMesh clear;
    [SerializeField]
    private SpriteRenderer BackGround;
    [SerializeField]
    private Sprite DeathImage;

    int Switch;
    float timer;
    // Use this for initialization
    void Start()
    {
        clear.text = string.Empty;
        if (ClearFlag == false)
        {
            BackGround.sprite = DeathImage;
            // Sets obj fully opaque at once, so the Fadeout(1f) in the first Update stage has
            // something to fade from.
            obj.GetComponent<ColorFade>().Fadein();
            clear.text = "Game Over";
            clear.color = Color.red;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ClearFlag == true)
        {
            switch (Switch)
            {
                case 0:
                    timer += Time.deltaTime;
                    // The win path holds the blank text for just over one second before showing
                    // the clear message and playing this object's AudioSource.
                    if (timer > 1)
                    {
                        clear.text = "Game Clear";
                        GetComponent<AudioSource>().Play();
                        Switch++;
                    }
                    break;
                case 1:
                    if (Input.anyKeyDown)
                    {
                        obj.GetComponent<ColorFade>().Fadein(2f);
                        this.GetComponent<await>().start(2.5f);
                        Switch++;
                    }
                    break;
                case 2:
                    if (this.GetComponent<await>().await_finish())
                    {
                        SceneManager.LoadScene("Title");
                        Debug.Log("終了");
                        Switch++;
                    }
                    break;
            }
        }
        else
        {
            switch (Switch)
            {
                case 0:
                    // The lose path starts fading obj out immediately and only accepts a key after
                    // await_finish reports done.
                    obj.GetComponent<ColorFade>().Fadeout(1f);
                    this.GetComponent<await>().start(1f);
                    Switch++;
                    break;
                case 1:
                    if (this.GetComponent<await>().await_finish())
                    {
                        Switch++;
                    }
                    break;
                case 2:
                    if (Input.anyKeyDown)
                    {
                        obj.GetComponent<ColorFade>().Fadein(2f);
                        this.GetComponent<await>().start(2.5f);
                        Switch++;
                    }
                    break;
                case 3:
                    if (this.GetComponent<await>().await_finish())
                    {
                        SceneManager.LoadScene("Title");
                        Debug.Log("終了");
                        Switch++;
                    }
                    break;
            }
        }
    }
}
