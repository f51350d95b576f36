/*
 * Keeps a pool of ten enemy objects that are hidden and reused rather than destroyed. Every
 * timeToEnemy seconds one hidden enemy is shown at a random respawn point; each frame, any shown
 * enemy within 0.3 of the player is hidden with an explosion and the player is hurt. destroy()
 * fires the player's pulse and hides every shown enemy within ratio.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameObject player;
    public GameObject prefab_Enemy;
    public GameObject explosion;
    public GameObject[] respawn;
    public float timeToEnemy;
    public float ratio;

    private List<GameObject> Enemies;
    private float count;
    void Start()
    {
        Enemies = new List<GameObject>();
        count = 0;
        for (int i =0; i < 10; i++)
        {
            GameObject Enemy = Instantiate(prefab_Enemy);
            Enemy.SetActive(false);
            Enemies.Add(Enemy);
        }
        Enemies[0].SetActive(true);
        explosion.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        count += Time.deltaTime;
        if (count > timeToEnemy)
        {
            // The timer resets even when no hidden enemy is left to spawn.
            count = 0;
            foreach (GameObject Enemy in Enemies)
            {
                if (Enemy.activeSelf == false)
                {
                    Enemy.SetActive(true);
                    Enemy.transform.position = respawn[Random.Range(0,respawn.Length)].transform.position;
                    break;
                }
            }
        }
        foreach (GameObject Enemy in Enemies)
        {
            // Vector2 conversion drops z, so distance is measured in the x-y plane only.
            Vector2 dif = player.transform.position - Enemy.transform.position;
            if (dif.magnitude <= 0.3f && Enemy.activeSelf == true)
            {
                Enemy.SetActive(false);
                explosion.transform.position = Enemy.transform.position;
                // Turning it off then on re-enables it even if it is still active from an earlier
                // hit.
                explosion.SetActive(false);
                explosion.SetActive(true);
                player.GetComponent<Player>().hurt();
            }
        }
    }
    public void destroy()
    {
        player.GetComponent<Player>().shoot();
        foreach (GameObject Enemy in Enemies)
        {
            Vector2 dif = player.transform.position - Enemy.transform.position;
            if (Enemy.activeSelf == true && dif.magnitude <= ratio )
            {
                Enemy.SetActive(false);
                explosion.transform.position = Enemy.transform.position;
                explosion.SetActive(false);
                explosion.SetActive(true);
            }
        }
    }
}
