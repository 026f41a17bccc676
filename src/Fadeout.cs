using UnityEngine;

public class Fadeout : MonoBehaviour {
    [SerializeField]
   private GameObject obj;
	// Use this for initialization
	void Start () {
        // Clears the fade cover at scene start with no transition.
        obj.GetComponent<ColorFade>().Fadeout();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
