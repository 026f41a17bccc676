/*
 * Shows a scrolling story text. Start clears a white Fade sprite over 4 s, creates the text and 16
 * black outline copies, and starts the await component with 15f. Update raises all 17 texts by 1
 * unit per second and uses touchflag as a stage counter: any key or await_finish moves it to stage
 * 1, which starts a 4 s fade back in and a fresh await, and stage 2 loads Title when that
 * finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class arasuzi : MonoBehaviour
{
    [SerializeField]
    private GameObject BaseObj;
    [SerializeField]
    private GameObject Fade;

    private int touchflag;

    private GameObject[] Objcts=new GameObject[17];
    private string Message = "<size=50>　　　　　　　　　  世界的に　　巨大な　　正義</size>\n"+
                             "海水浴で賑わう「Globally Giant Justice」\n通称\"GGJ\"ビーチにある日突然津波が襲う！！\n\n"+
                             "溺れた人たちを救助するため一人の<color=red>サーファー</color>と\n一枚の"+
                             "<color=yellow>サーフボード</color>が立ち上がる";
    [SerializeField]
    private float Yoffset=10f;
    // Use this for initialization
    void Start()
    {
        Fade.GetComponent<SpriteRenderer>().color = Color.white;
        Fade.GetComponent<ColorFade>().Fadeout(4f);
        this.GetComponent<await>().start(15f);
        Objcts[0] = Instantiate(BaseObj);
        Objcts[0].transform.position += new Vector3(0f, -Yoffset, 0f);
        Objcts[0].GetComponent<TextMesh>().text = Message;
        // Color tags are stripped from the copies' text so they draw entirely in black, while the
        // size tag stays so their layout matches the main text.
        Message = Message.Replace("<color=yellow>", string.Empty);
        Message = Message.Replace("<color=red>", string.Empty);
        Message = Message.Replace("</color>", string.Empty);
        for(int i=1;i< Objcts.Length; i++)
        {
            Objcts[i] = Instantiate(BaseObj);
            Objcts[i].GetComponent<TextMesh>().text =Message;
            Objcts[i].GetComponent<TextMesh>().color = Color.black;
            // Copies sit on a 0.1-unit circle around the main text at 22.5-degree steps, 0.01
            // further along z; for example, copy 5 is at 90 degrees, 0.1 to the right.
            Objcts[i].transform.position = new Vector3(Objcts[0].transform.position.x+ Mathf.Sin((i-1)/16f*Mathf.Deg2Rad*360)*0.1f,Objcts[0].transform.position.y+ Mathf.Cos((i - 1) / 16f * Mathf.Deg2Rad * 360) * 0.1f, Objcts[0].transform.position.z + 0.01f);
        }
        
    }
    
    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Objcts.Length; i++)
        {
            Objcts[i].transform.position+= new Vector3(0f,1f*Time.deltaTime,0f);
        }
        if (touchflag == 0)
        {
            if (Input.anyKeyDown)
            {
                touchflag = 1;
            }
            if (this.GetComponent<await>().await_finish()) 
                {
                    touchflag = 1;
                }
        }
        if (touchflag == 1)
        {
            Fade.GetComponent<ColorFade>().Fadein(4f);
            this.GetComponent<await>().start(4f);
            touchflag = 2;
        }
        if (touchflag == 2)
        {
            if (this.GetComponent<await>().await_finish()) 
            {
                SceneManager.LoadScene("Title");
                Debug.Log("タイトル読み込み");
                touchflag = 3;
            }
        }
    }
}
