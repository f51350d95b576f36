using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    private Transform thisTransform;
    public float speed;
    public GameObject[] lifes;
    public GameObject pulse;
    public GameObject endObj;

    private bool end;
    private int life;
    private int count;
    private float tmpCount;

    void Start()
    {
        thisTransform = transform;
        life = 0;
        pulse.SetActive(false);
        endObj.SetActive(false);
        end = false;
        count = 5;
        tmpCount = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // Input is scaled by deltaTime, so when timeScale is 0 after the third hit, the player
        // cannot move.
        thisTransform.Translate(new Vector3(Input.GetAxis("Horizontal") * speed * Time.deltaTime, Input.GetAxis("Vertical") * speed * Time.deltaTime)); //vector3 mueve los ejes x,y,z

        if (Input.GetKeyDown(KeyCode.Return))
        {
            // timeScale must be restored before reloading, since the game-over state leaves it at
            // 0.
            Time.timeScale = 1;
            SceneManager.LoadScene(0);
        }
    }
    public void hurt()
    {
        // life indexes lifes before incrementing, so lifes needs at least three entries, and a
        // fourth hit would index past three: hits after the game is over are ignored.
        if (end)
        {
            return;
        }
        lifes[life].SetActive(false);
        life++;
        if(life == 3)
        {
            Time.timeScale = 0;
            endObj.SetActive(true);
            end = true;
        }
    }
    public void shoot()
    {
        pulse.SetActive(false);
        pulse.SetActive(true);
    }
}
