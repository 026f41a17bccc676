/*
 * Moves a spawned enemy left at XMoveSpeed along the fixed row YPos, removes it past x = -20, and
 * reports contact with an object tagged Play to the Manager's MainManager.Damage.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    public float XMoveSpeed = 1.0f;
    public float YPos = -1.0f;
    public GameObject Manager;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.position =new Vector3( transform.position.x-XMoveSpeed*Time.deltaTime,YPos,10+YPos*0.01f);
        if(transform.position.x<-20)
        {
            Destroy(gameObject);
        }
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Play")
        {
            Manager.GetComponent<MainManager>().Damage();
        }
    }
}
