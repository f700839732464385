/*
 * A spinning coin that adds to the score once when the player enters its trigger. It removes
 * itself one second after the player passes it, beyond x ±7, or on touching a "side_block".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class coinRoutaion : MonoBehaviour
{
    AudioSource hit_sound;
    private Transform truckB;
    private Gamemanager gamemanager;
    bool collision;

    // Start is called before the first frame update
    void Start()
    {
        hit_sound = GetComponent<AudioSource>();
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        truckB = GameObject.Find("player").transform;



    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0f, 5f, 0f);
        if (transform.position.z < truckB.position.z )
        {
            StartCoroutine(DestoryCoin(1f));
        }
        if (transform.position.x > 7.0f)
        {
            Destroy(gameObject);
        }
        if (transform.position.x < -7.0f)
        {
            Destroy(gameObject);
        }

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            if (!collision)
            {
                collision = true;
                hit_sound.Play();
                // Only the renderer is hidden, so the object and its AudioSource stay alive and
                // the hit sound can finish before the delayed destroy.
                GetComponent<Renderer>().enabled = false;
                gamemanager.scorAdd();
            }
        }
        if (other.gameObject.tag == "side_block")
        {
            Destroy(gameObject);
        }
    }

    IEnumerator DestoryCoin(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);
    }
}
