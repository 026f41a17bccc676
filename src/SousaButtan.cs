using UnityEngine;
using UnityEngine.SceneManagement;

public class SousaButtan : MonoBehaviour {
    [SerializeField]
    private GameObject obj;

    // Use this for initialization
    void Start () {
        // Removes the fade cover at once when the scene starts.
        obj.GetComponent<ColorFade>().Fadeout();
    }

    // Update is called once per frame
    void Update () {

    }
    public void OnClick()
    {
    }
}
