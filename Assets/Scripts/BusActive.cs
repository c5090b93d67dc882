/*
 * Shows one of four bus objects, chosen by the stored "BusActive" value. Awake hides all four,
 * then Start turns on the one that matches.
 */
using UnityEngine;

public class BusActive : MonoBehaviour {

	public GameObject Bus6;
	public GameObject Bus2;
	public GameObject Bus3;
	public GameObject Bus5;

	public int BusActiveNum=1;

	void Awake()
	{
		Debug.Log ("Check Bus Activation");

		BusActiveNum = PlayerPrefs.GetInt ("BusActive");

		Bus2.SetActive (false);
		Bus3.SetActive (false);
		Bus5.SetActive (false);
		Bus6.SetActive (false);
	
	}

	void Start()
	{
		// A value of 1 shows Bus2 and 4 shows Bus6. A missing key reads as 0, which matches no
		// case, so no bus is shown.
		switch (BusActiveNum) {
		
		case 1:
			Bus2.SetActive(true);
			break;
		case 2:
			Bus3.SetActive(true);
			break;
		case 3:
			Bus5.SetActive(true);
			break;
		case 4:
			Bus6.SetActive(true);
			break;
		
		}
	}


	void Update()
	{
	
	}

}
