/*
 * Fills a loading slider over loadingTime seconds, shows its value as a whole percentage, and
 * loads scene index 1 when the bar is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour {
	public float loadingTime;
	public Slider loadingBar;
	public Text percent;
	private float time;
	public GameObject img;
	public GameObject img_2;
	
	private bool ads1 ;
	private bool ads2 ;
	// Use this for initialization
	void Start ()
	{
		loadingBar.value=0;
		time = loadingTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(loadingBar.value <=1)
			
		{
			
			loadingBar.value+=1/loadingTime*Time.deltaTime;

			if(loadingBar.value >0.7f && ads1==false)

			{
				ads1=true;
				print("Ad1 at inital ");
			}
			
			if(loadingBar.value==1)
			{
				Application.LoadLevel(1);
			}
			
			
			// The "0%" format multiplies by 100, so 0.42 shows as "42%".
			percent.text= loadingBar.value.ToString("0%");
		}
		
	}
}
