/*
 * Connects on-screen controls to the player controller found by name: the button down and up
 * handlers set its turn, accelerator and brake flags, and tild or touch chooses tilt or touch
 * steering and starts the truck at speed 8. Each frame it shrinks the cockpit overlay toward 0.9
 * scale while the player accelerates, grows it back to 1 on release, and tilts it with the device.
 * Two camera methods swap the head and eye cameras and their buttons, and they show the overlay
 * only with the eye camera.
 */
using UnityEngine;


public class InGameOnclickCanves : MonoBehaviour {
	private playerControler player;
	private UnityEngine.UI.Text ScoreText;
	public GameObject playerBody;
	public GameObject playerCanvesBody;
	public Animator playerAnimator;
	private Transform maincamera;
	private RectTransform Carbody ;
	private float carBodyPosition;
	public GameObject touchpanal;
	public GameObject selectControlpanal;
	public GameObject acclarationbtn;
	public GameObject breakbtn;
	public GameObject camreaHead;
	public GameObject camreaEye;
	public GameObject btnHead;
	public GameObject btnEye;
	void Start ()
	{
		player = GameObject.Find("player").GetComponent<playerControler>();
		Carbody= playerCanvesBody.GetComponent<RectTransform>();
		carBodyPosition= playerCanvesBody.transform.position.x;
		playerCanvesBody.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if(playerAnimator==null && player.gameover==true)
		{

			if(camreaEye.transform.eulerAngles.z<90f)
			{
			}
			if(camreaHead.transform.eulerAngles.z<90f)
			{
			}
		}

		if(player.accaratorDn==true)
		{
			if(Carbody.transform.localScale.x>0.9f)
			{
				// Shrinks by 0.005 per frame, so going from 1 to 0.9 takes about 20 frames;
				// growing back at 0.01 takes about 10.
				Carbody.transform.localScale= new Vector3(Carbody.transform.localScale.x-0.005f,Carbody.transform.localScale.y-0.005f,1);
			}
		}
		if(player.accaratorDn==false)
		{
			if(Carbody.transform.localScale.x<1f)
			{
				Carbody.transform.localScale= new Vector3(Carbody.transform.localScale.x+0.01f,Carbody.transform.localScale.y+0.01f,1);
			}
		}
		// Tilting the device sideways by an acceleration x of 0.5 rotates the overlay 4 degrees.
		Carbody.transform.localEulerAngles= new Vector3(0,0,Input.acceleration.x*8);

	}
	public void btnleftDn()
	{
		player.leftTurn= true;
	}public void btnleftUp()
	{
		player.leftTurn= false;
	}public void btnRightDn()
	{
		player.rightTurn= true;
	}
	public void btnRightUp()
	{
		player.rightTurn= false;
	}public void btnacclratorDn()
	{
		player.accaratorDn= true;
	}
	public void btnacclratorUp()
	{
		player.accaratorDn= false;
	}
	
	public void btnBreakDn()
	{
		player.breakDn= true;
	}
	
	public void btnBreakUP()
	{
		player.breakDn= false;
	}
	public void tild()
	{
		player.tild =true;
		selectControlpanal.SetActive(false);
		player.speed=8;
	}
	public void touch()
	{
		player.tild =false;
		touchpanal.SetActive(true);
		acclarationbtn.SetActive(false);

		breakbtn.SetActive(false);
		player.speed=8;
		 selectControlpanal.SetActive(false);
	}
	
	/// <summary>
	/// Acts only when the head camera is active, so repeated taps change nothing.
	/// </summary>
	public void changeCamera()
	{
		if(camreaHead.activeSelf ==true)
		{
			playerCanvesBody.SetActive(true);

			btnEye.SetActive(true);
			btnHead.SetActive(false);
			camreaHead.SetActive(false);
			playerCanvesBody.SetActive(true);
			camreaEye.SetActive(true);
		}
	}
	public void changeCameraHead()
	{
		if(camreaEye.activeSelf ==true)
		{
			playerCanvesBody.SetActive(false);
			
			btnEye.SetActive(false);
			btnHead.SetActive(true);
			camreaHead.SetActive(true);
			
			camreaEye.SetActive(false);
			playerCanvesBody.SetActive(false);
		}
	}
}
