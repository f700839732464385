using UnityEngine;

/// <summary>
/// Car on the road, tagged "enemy" or "trafic" (a civilian): drives forward at traficSpeed; a
/// bullet or rocket leaves a wreck in its place and tells the Game manager.
/// </summary>
public class EnemyCar : MonoBehaviour
{
    public float traficSpeed = 5f;
    public GameObject wreck;
    private Gamemanager gamemanager;
    // Twin bullets can hit in the same frame; the car counts once.
    bool destroied;

    void Start()
    {
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
    }

    void Update()
    {
        transform.Translate(0f, 0f, traficSpeed * Time.deltaTime);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.GetComponent<bullet>() != null && !destroied)
        {
            destroied = true;
            Instantiate(wreck, transform.position, transform.rotation);
            if (gameObject.tag == "enemy")
            {
                gamemanager.enemyDestroied();
            }
            else
            {
                gamemanager.traficDestroied();
            }
            Destroy(gameObject);
        }
    }
}
