/*
 * Chases the Player-tagged object each frame, speeding up slightly every frame.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private Transform thisTransform;
    public Transform target;
    public float speed;
    void Start()
    {
        thisTransform = transform;
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 dir = target.position - thisTransform.position;
        thisTransform.Translate(dir.normalized * speed * Time.deltaTime);
        // Added per frame, not per second: at 60 fps speed grows 0.006 each second.
        speed = speed + 0.0001f;
    }
}
