/*
 * Follows the object tagged "enemy". While behind it, the speed grows by 5 each frame; once level
 * or ahead, it copies that object's EnemyCar traficSpeed, and with no enemy it stops. Its light
 * aims at the "pointer" object. Its sound pauses while the player is over, done or stopped, or
 * while this object is standing still.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class heliAI : MonoBehaviour
{
    private EnemyCar enemycarAI;
    private bool left = true;
    private float movement = 1f;
    private float heliSpeed;
    public GameObject light;
    private bool right;
    private AudioSource sound;
    private Gamemanager Gm;
    private playerControler playerSControl;
    private GameObject enemy;




    // Start is called before the first frame update
    void Start()
    {    
        Gm = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        playerSControl = GameObject.Find("player").GetComponent<playerControler>();
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        enemy = GameObject.FindGameObjectWithTag("enemy");
        transform.Translate(0, 0, heliSpeed * Time.deltaTime);

        if (enemy != null)
        {
            enemycarAI = GameObject.FindGameObjectWithTag("enemy").GetComponent<EnemyCar>();
            
            light.transform.LookAt(GameObject.FindGameObjectWithTag("pointer").transform);
            if (transform.position.z < enemy.transform.position.z)
            {
                // The increase is per frame, not per second, so at 60 fps the speed rises by 300
                // per second while trailing.
                heliSpeed = heliSpeed + 5;
            }
            else
            {
                heliSpeed = enemycarAI.traficSpeed;
            }

        }
        else
            heliSpeed = 0;

        if (playerSControl.gameover || playerSControl.gamecompleat || playerSControl.speed == 0 || heliSpeed == 0)
        {
            sound.Pause();
        }
        else if (!sound.isPlaying)
        {
            sound.Play();
        }
    }

    private void OnCollisionEnter(Collision other)
    {


    }



}
