/*
 * Switches the title screen between two layouts. Start hides obj instantly, records where
 * TestImage, Test2Image and Test3Image sit, then shows the first layout. OnClick fades obj in over
 * 1 s, parks the first two images off-screen and restores Test3Image. ReturnSet, also called by
 * the back script, reverses that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//ゲーム開始シーンの戻る・の処理を担当
public class StartManager : MonoBehaviour {

    //フェードインアウトを処理しているオブジェクト
    [SerializeField]
    private GameObject obj;

    //表示に使っている↑↓の矢印とBACKボタン
    [SerializeField]
    private Image TestImage;
    [SerializeField]
    private Image Test2Image;
    [SerializeField]
    private Image Test3Image;

    //↑↓矢印とBACKボタンの初期位置の記憶
    Vector3 TestImageStart;
    Vector3 Test2ImageStart;
    Vector3 Test3ImageStart;

    // Use this for initialization
    void Start () {

        obj.GetComponent<ColorFade>().Fadeout();
        // Positions must be recorded before ReturnSet runs, because it moves the images back to
        // these stored positions.
        TestImageStart = TestImage.transform.position;
        Test2ImageStart = Test2Image.transform.position;
        Test3ImageStart = Test3Image.transform.position;
        ReturnSet();
    }

    // Update is called once per frame
    void Update () {
    
    }

    public void OnClick()
    {
        obj.GetComponent<ColorFade>().Fadein(1.0f);
        TestImage.transform.position = new Vector3(3000,0,0);
        Test2Image.transform.position = new Vector3(3000, 0, 0);
        Test3Image.transform.position = Test3ImageStart;

    }

    public void buttonjam()
    {

        TestImage.transform.position = transform.position;


    }

    public void ReturnSet()
    {
        TestImage.transform.position = TestImageStart;
        Test2Image.transform.position = Test2ImageStart;
        Test3Image.transform.position = new Vector3(3000,0,0);
    }
}
