/*
 * Handles the BACK button: OnClick2 fades obj out over 0.5 s and tells the StartManager on Manager
 * to run ReturnSet, restoring the first layout.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class back : MonoBehaviour {

    //フェードインアウト関係
    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private Image TestImage;
    [SerializeField]
    private Image Test2Image;
    [SerializeField]
    private Image Test3Image;
    [SerializeField]
    private GameObject Manager;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
    
    }

    //戻るボタンを押したときの処理
    public void OnClick2()
    {
        obj.GetComponent<ColorFade>().Fadeout(0.5f);

        //ゲームスタート画面の戻る処理を命令
        Manager.GetComponent<StartManager>().ReturnSet();
    }
}
