using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Scene index 1 must be the game scene in the build settings; Player reloads scene 0
            // as the menu.
            SceneManager.LoadScene(1);
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Application.Quit has no effect in the editor.
            Application.Quit();
        }
    }
    
    public void Exit(){
        Application.Quit();
    }
}
