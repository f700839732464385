/*
 * Runs the player's weapon. While fireOn is set, Update fires a pair of bullets every 0.2 s, or a
 * rocket every 0.4 s while rocket is true; one canFire flag, reset by coroutines, gates both.
 * Setting rocketlife opens a five-second rocket window, shown by a draining slider. Every 13 s a
 * roketgun instance is spawned ahead of the player. Neither weapon fires once playerControler
 * reports gameover or gamecompleat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class blutfire : MonoBehaviour
{
    public GameObject blut;
    public GameObject rocketLuncher;
    public GameObject blutPosition;
    public GameObject blutPosition2;
    private playerControler player;
    private bool fireOn;
    public bool rocket;
    bool canFire = true;
    public float loadingTime = 5f;
    public Transform roketgun;
    public bool rocketlife;
    public GameObject slider;
    public Slider loadingBar;
    private bool newrocket = true;
    private Coroutine rocketwindow;

    void Start()
    {
        player = GetComponent<playerControler>();
    }

    // Update is called once per frame
    void Update()
    {
        if (loadingBar.value >= 0)
        {
            // The slider drains at 1/loadingTime per second. With 5, it empties in the same 5 s as
            // rockettimer, and at 0 it is hidden.
            loadingBar.value -= (1f / loadingTime) * Time.deltaTime;
        }
        if (loadingBar.value == 0)
            slider.SetActive(false);

        // The shared canFire flag gates both weapons, so the two fire rates never overlap.
        if (fireOn && rocket && !player.gameover && canFire && !player.gamecompleat)
        {

            canFire = false;
            fireRocke();
            StartCoroutine(firerockettimer(0.4f));



        }
        // rocketlife works as a one-frame trigger. Any running window is stopped first, so a new
        // trigger restarts the full 5 s instead of letting the older timer clear rocket early.
        if (rocketlife)
        {
            rocketlife = false;
            if (rocketwindow != null)
                StopCoroutine(rocketwindow);
            rocketwindow = StartCoroutine(rockettimer(5f));
            slider.SetActive(true);
            loadingBar.value = 1;



        }

        // Checked after the rocket branch. That branch has already cleared canFire, so bullets and
        // a rocket never fire in the same frame.
        if (fireOn && canFire && !player.gameover && !rocket && !player.gamecompleat)
        {
            canFire = false;
            fire();
            StartCoroutine(firetimer(0.2f));
        }

        // newrocket stays false until newrockettime finishes, so only one 13-second spawn timer
        // runs at a time.
        if (newrocket)
        {
            newrocket = false;
            StartCoroutine(newrockettime(13));
        }


    }

    public void fire()
    {
        Instantiate(blut, new Vector3(blutPosition.transform.position.x, blutPosition.transform.position.y, blutPosition.transform.position.z), Quaternion.identity);
        // The second bullet takes only its x from blutPosition2; its y and z come from
        // blutPosition.
        Instantiate(blut, new Vector3(blutPosition2.transform.position.x, blutPosition.transform.position.y, blutPosition.transform.position.z), Quaternion.identity);
    }

    public void fireRocke()
    {
        Instantiate(rocketLuncher, new Vector3(blutPosition2.transform.position.x + 0.788f, blutPosition.transform.position.y, blutPosition.transform.position.z), Quaternion.identity);

    }


    IEnumerator firetimer(float sec)
    {
        yield return new WaitForSeconds(sec);
        canFire = true;
    }

    IEnumerator firerockettimer(float sec)
    {
        yield return new WaitForSeconds(sec);

        canFire = true;
    }
    IEnumerator rockettimer(float sec)
    {
        yield return new WaitForSeconds(sec);

        rocket = false;
    }

    public void fireON()
    {
        fireOn = true;
    }
    public void fireOf()
    {
        fireOn = false;
    }

    IEnumerator newrockettime(int delytime)
    {

        yield return new WaitForSeconds(delytime);
        newrocket = true;
        Instantiate(roketgun, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + 200), Quaternion.identity);
    }
}
