using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour {

    //FadeManagerの場所
    [SerializeField]
    private GameObject obj;

    //↑↓矢印の設定
    [SerializeField]
    private Image Buttan;
    [SerializeField]
    private Image Buttan2;

    //カウンタ
    int i = 0;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    public void StartOnClick()
    {
        //ここでのゲーム開始シーンの処理
        Invoke("TimeS", 3.0f);

        // All 30 steps run in this one call, so the buttons jump in a single frame rather than
        // slide.
        for (int i = 0; i < 30; i++)
        {
            // Each step moves the arrows left by 5 * deltaTime.
            Buttan.transform.position += new Vector3(-5 * Time.deltaTime, 0, 0);
            Buttan2.transform.position += new Vector3(-5 * Time.deltaTime, 0, 0);
        }
        obj.GetComponent<ColorFade>().Fadein(1.0f);


    }
    void TimeS()
    {
        SceneManager.LoadScene("Main");
    }
}
