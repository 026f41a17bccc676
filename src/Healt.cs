/*
 * Builds a row of heart objects and recolors them to show hit points. Startini must run before
 * HPUpdate, because HPUpdate recolors the objects that Startini creates.
 */
using UnityEngine;

public class Healt : MonoBehaviour
{
    GameObject[] HealtSet = new GameObject[10];
    [SerializeField]
    private GameObject HealtObj;

    int MaxHP;
    int HP;

    public Healt()    {  }

    // Use this for initialization
    public void Startini (int hp)
    {
        MaxHP = hp;
        // HealtSet holds at most 10 hearts, so larger values are cut to 10.
        if(MaxHP>HealtSet.Length)
        {
            Debug.Log("HPは10を超えて指定できません");
            MaxHP = HealtSet.Length;
        }
        HP = MaxHP;
        for(int i=0;i<MaxHP;i++)
        {
            HealtSet[i] = Instantiate(HealtObj);
            HealtSet[i].transform.position = new Vector3(i * 2 + transform.position.x, transform.position.y,transform.position.z);
        }
    }
	
	public void HPUpdate (int hp)
    {
        // Example: MaxHP 9 and hp 6 leave hearts 0 to 5 white and 6 to 8 black, and any hp below 0
        // shows all of them black.
        HP = Mathf.Clamp(hp, 0, MaxHP);
        for (int i = 0; i < MaxHP; i++)
        {
            if (i < HP)
            {
                HealtSet[i].GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                HealtSet[i].GetComponent<SpriteRenderer>().color = Color.black;
            }
        }
    }
}
