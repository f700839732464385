/*
 * A spinning bomb that removes itself beyond x ±7, or two seconds after the player's z passes it.
 * If the player touches it before the level is completed, it stops the player, sets gameover,
 * swaps the bomb model for the fire object and calls the game manager's gameover.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class bomb : MonoBehaviour
{
    AudioSource hit_sound;
    public GameObject fire;
    public GameObject bombe;
    private Transform playerB;
    private Gamemanager gamemanager;
    private playerControler playerControler;
    bool collision;


    // Start is called before the first frame update
    void Start()
    {
        hit_sound = GetComponent<AudioSource>();
        // Needs objects named "Game manager" and "player" in the scene when the bomb spawns.
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        playerB = GameObject.Find("player").transform;
        playerControler = GameObject.Find("player").GetComponent<playerControler>();

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0f, 5f, 0f);
        if (transform.position.x > 7.0f || transform.position.x < -7.0f)
        {
            Destroy(gameObject);
        }
        if (transform.position.z < playerB.position.z)
        {
            StartCoroutine(DestoryCoin(2f));
        }

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player" && !playerControler.gamecompleat)
        {
            playerControler.collisionBomb();
            fire.SetActive(true);
            bombe.SetActive(false);
            playerControler.accaratorDn = false;
            playerControler.speed = 0;

            playerControler.gameover = true;
            // The collision flag limits the hit sound and scorAdd to the first contact, while the
            // gameover call below runs on every entry.
            if (collision == false)
            {
                collision = true;
                hit_sound.Play();
                gamemanager.scorAdd();
                print("ya lo janab....");
            }

            gamemanager.gameover();

        }


    }

    IEnumerator DestoryCoin(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);
    }
}
