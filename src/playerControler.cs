using UnityEngine;

/// <summary>
/// Player truck: the pedals change the speed, the buttons or the device tilt steer it within the
/// road, and it drives forward until the level is lost or won. Driving into the rocket pickup
/// starts rocket mode.
/// </summary>
public class playerControler : MonoBehaviour
{
    public float speed;
    public bool accaratorDn;
    public bool breakDn;
    public bool leftTurn;
    public bool rightTurn;
    public bool tild;
    public bool gameover;
    public bool gamecompleat;
    [HideInInspector]
    public int truckIndex;
    public float topSpeed = 40f;
    public float acceleration = 10f;
    public float breakForce = 20f;
    public float turnSpeed = 6f;
    // Past 7 on either side, coins and bombs count as off the road.
    public float roadEdge = 6.5f;

    void Update()
    {
        if (gameover || gamecompleat)
        {
            return;
        }
        if (accaratorDn)
        {
            speed = Mathf.Min(speed + acceleration * Time.deltaTime, topSpeed);
        }
        if (breakDn)
        {
            speed = Mathf.Max(speed - breakForce * Time.deltaTime, 0f);
        }
        // Tilt steers by the device's sideways acceleration, touch by the held button.
        float turn = tild ? Input.acceleration.x : (rightTurn ? 1f : 0f) - (leftTurn ? 1f : 0f);
        float x = Mathf.Clamp(transform.position.x + turn * turnSpeed * Time.deltaTime, -roadEdge, roadEdge);
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
        transform.Translate(0f, 0f, speed * Time.deltaTime);
    }

    /// <summary>
    /// The level is won; the Game manager hears of it once.
    /// </summary>
    public void gameCompleat()
    {
        if (gamecompleat)
        {
            return;
        }
        gamecompleat = true;
        GameObject.Find("Game manager").GetComponent<Gamemanager>().levelCompleat();
    }

    public void offSound()
    {
        GetComponent<AudioSource>().Stop();
    }

    public void collisionBomb()
    {
        speed = 0;
        offSound();
    }

    private void OnTriggerEnter(Collider other)
    {
        // The pickup that blutfire spawns: rocket mode, and the 5 s rocket timer.
        if (other.gameObject.tag == "rocket")
        {
            blutfire gun = GetComponent<blutfire>();
            gun.rocket = true;
            gun.rocketlife = true;
            Destroy(other.gameObject);
        }
    }
}
