/*
 * Scrolls three copies of LoopObj left as one strip, spaced one tile width (ImageSize times
 * LoopObj's x scale) apart, and shifts the strip right by one tile whenever the middle copy passes
 * x = -10 so it looks endless. Each frame every copy's x is recomputed from the shared Xpos.
 */
using UnityEngine;

public class BackMove : MonoBehaviour
{
    private float Xsize;
    private int LoopNum;
    private float ImageSize=10.24f;
    [SerializeField]
    private GameObject LoopObj;
    [SerializeField]
    private float MoveSpeed=2;

    private GameObject[] LooppingObj=new GameObject[10];

    private float Xpos=-4;
    // Use this for initialization
    void Start()
    {
        Xsize = LoopObj.transform.localScale.x;
        LoopNum = 3;
        for(int i=0;i< LoopNum; i++)
        {              
            LooppingObj[i] = Instantiate(LoopObj);
            LooppingObj[i].transform.position += new Vector3(ImageSize * Xsize * i, transform.position.y, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Xpos -= Time.deltaTime*MoveSpeed;
        if (LooppingObj[1].transform.position.x < -10)
        {
            // With x scale 1 the middle copy sits at Xpos + 10.24, so the shift fires once Xpos
            // drops below -20.24 and adds 10.24 back.
            Xpos += Xsize * ImageSize ;
        }               
        for (int i = 0; i < LoopNum; i++)
        {
            LooppingObj[i].transform.position = new Vector3(Xpos + ImageSize * Xsize * i, LooppingObj[i].transform.position.y, LooppingObj[i].transform.position.z);
        }
    }
}
