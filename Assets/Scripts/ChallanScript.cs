using UnityEngine;
using UnityEngine.UI;

public class ChallanScript : MonoBehaviour {

	public Text ChallanText;
	public GameObject ChallanObj;
	Animation anim;
	int fines;
	float b;





	RCCCarControllerV2 carScript;


	int c;

	public Text Exp;

	// Use this for initialization
	void Start () {
		fines = 0;


		anim = ChallanObj.GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// After two traffic car hits, fines is 100 and the text shows "-100". With no fines it shows
		// "0".
		if (fines > 0) {
		
			Exp.text = "-" + fines.ToString();
		}

		if (fines < 1) {
		
			Exp.text = fines.ToString();
		}
	}

	void OnCollisionEnter(Collision other)
	{
		// Fines are 20 for "Hardle" and 50 for "TrafficCar". Nothing clamps TotalScore, so it can
		// drop below zero.
		if(other.transform.tag =="Hardle")
		{

			ChallanMethod(20);
			fines = fines+20;
		}

		if(other.transform.tag =="TrafficCar")
		{

			ChallanMethod(50);
			fines=fines+50;



		}


	}

	void ChallanMethod(int Money)
	{
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - Money);

		ChallanObj.SetActive (true);
		anim.Play ("ChallanAnimation");

		ChallanText.text = "- " + Money + " $";
		// The fine panel hides itself 1.5 seconds later.
		Invoke ("delay", 1.5f);

	}

	void delay()
	{
		ChallanObj.SetActive (false);
	}


}
