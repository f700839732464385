/*
 * An object that starts at the player's current speed, slows by 2.5 per frame and is set to a stop
 * after two seconds. It removes itself once it is 15 units behind the player. Starting from speed
 * 50, it stops after 20 frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class demagecar : MonoBehaviour
{
    private Transform playerBody;
    private float traficSpeed;

    void Start()
    {
        playerBody = GameObject.Find("player").transform;
        traficSpeed = GameObject.Find("player").GetComponent<playerControler>().speed;
        StartCoroutine(speedlow(2f));

    }

    // Update is called once per frame
    void Update()
    {
        if(traficSpeed > 0)
        {
            traficSpeed = traficSpeed - 2.5f;
            transform.Translate( 0, 0, traficSpeed * Time.deltaTime);
        }
        if (transform.position.z < playerBody.position.z - 15)
        {
            Destroy(gameObject);
        }

    }

    IEnumerator DestoryCar(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);

    }

    IEnumerator speedlow(float sec)
    {
        yield return new WaitForSeconds(sec);
        traficSpeed = 0;

    }


}
