/*
 * Orbits the camera around player. Dragging with the left mouse button turns it about the world up
 * axis by the change in "Mouse X", and about the world right axis by the change in "Mouse Y".
 * FixedUpdate also drifts it sideways at 1 unit per second, so it keeps circling slowly when left
 * alone. It turns to face the player every frame.
 */
using UnityEngine;

public class camra_routation : MonoBehaviour
{
    public Transform player;

    Vector3 offset;

    float f_lastX, f_lastY;
    float f_difX = .5f, f_difY = .5f;
    int i_direction = 1;
    float f_steps;
    int steps;
    public float turnSpeed = 1f;

    // Start is called before the first frame update
    void Start()
    {
       

    }

    // Update is called once per frame
    void Update()
    {
        //**********************PC Code**************************
        if (Input.GetMouseButtonDown(0))
        {
            f_difX = 0;
        }
        else if (Input.GetMouseButton(0))
        {
            // f_lastX stores the previous reading negated. With a previous reading of 0.2 and a
            // current one of 0.3, the step is |-0.2 - 0.3| = 0.5 degrees, turned positively
            // because -0.2 < 0.3.
            f_difX = Mathf.Abs(f_lastX - Input.GetAxis("Mouse X"));
            if (f_lastX < Input.GetAxis("Mouse X"))
            {
                i_direction = -1;
                transform.RotateAround(player.position, Vector3.up, f_difX);
            }
            if (f_lastX > Input.GetAxis("Mouse X"))
            {
                i_direction = 1;
                transform.RotateAround(player.position, Vector3.up, -f_difX);
            }
            steps = 0;
            f_lastX = -Input.GetAxis("Mouse X");

            //y code show
            f_difY = Mathf.Abs(f_lastY - Input.GetAxis("Mouse Y"));
            if (f_lastY > Input.GetAxis("Mouse Y"))
            {
                // The height checks stop vertical orbiting outside y 3 to 13. They are tested
                // before the turn, so one step can end a little past the limit.
                if (transform.position.y < 13f)
                {
                    i_direction = 1;
                    transform.RotateAround(player.position, Vector3.right, f_difY);
                }
            }
            if (f_lastY < Input.GetAxis("Mouse Y"))
            {

                if (transform.position.y > 3f)
                {
                    i_direction = -1;
                    transform.RotateAround(player.position, Vector3.right, -f_difY);

                }

            }


            steps = 0;
            f_lastY = -Input.GetAxis("Mouse Y");
        }

        else
        {
            // While the button is up, both step sizes move 0.05 per frame toward 0.5. After 500
            // idle frames they are set to 0 at the end of every frame.
            if (f_difX > 0.5f)
            {
                f_difX -= 0.05f;
            }
            if (f_difX < 0.5f)
            {
                f_difX += 0.05f;
            }
            if (f_difY > 0.5f)
            {
                f_difY -= 0.05f;
            }
            if (f_difY < 0.5f)
            {
                f_difY += 0.05f;
            }
            if (steps >= 500)
            {
                f_difX = 0;
                f_difY = 0;
            }
            steps++;
        }

        transform.LookAt(player);

    }

    void FixedUpdate()
    {
        transform.LookAt(player);
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the drift is 1 unit per
        // second along the camera's own right direction.
        transform.Translate(Vector3.right * 1f * Time.deltaTime);
    }

}
