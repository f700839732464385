/*
 * A bullet that moves along its local z at the player's speed plus 100. It is removed after 2.5 s,
 * or when it hits anything not tagged "Player"; a "trafic" hit enables the spark object first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bullet : MonoBehaviour
{
    private playerControler player;
    private float speedblut;
    public GameObject spark;

    // Start is called before the first frame update
    void Start()
    {
        
        StartCoroutine(Destorybllut(2.5f));
        player = GameObject.Find("player").GetComponent<playerControler>();
        // The speed is read once at spawn, so later changes to the player's speed do not affect
        // this bullet.
        speedblut = player.speed + 100f;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0f, 0f, speedblut * Time.deltaTime);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "trafic")
        {
            spark.SetActive(true);
            Destroy(gameObject);
        }
        else if (other.gameObject.tag != "Player" )
            Destroy(gameObject);
    }
    IEnumerator Destorybllut(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);
    }
}
