using UnityEngine;
using UnityEngine.SceneManagement;

public class PlaneMouse : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Any left click anywhere destroys this object, not just a click on it.
        if (Input.GetMouseButtonDown(0))
        {
            // Logs the word for "safe".
            Debug.Log("セーフ");
            Destroy(gameObject);
        }

    }
    public void OnClick()
    {
    }
}
