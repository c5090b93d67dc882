/*
 * Vehicle shop screen. Next and Pre cycle index i through four buses and their matching suspension
 * displays, always showing only one pair. SelectVehicle treats index 0 as free and charges 600,
 * 1000 or 1500 for the others out of the stored TotalScore. It records the choice as "BusActive" =
 * i + 1 and shows a bought or can't-afford dialog, which hides navigation until OkBut restores it.
 */
using UnityEngine;

using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {

	public GameObject[] Buses;
	int i;

	int suspensionIndex;
	int money;

	public GameObject NotHaveMoney;
	public GameObject HaveMoney;

	public GameObject next;
	public GameObject pre;
	public GameObject select;

	public GameObject[] Suspension;

	public static bool b1, b2, b3, b4;


	public Text t;

	// Use this for initialization
	void Awake () {

		// Resets the choice to the first bus on every visit, so leaving without selecting keeps
		// bus 1.
		PlayerPrefs.SetInt ("BusActive", 1);
	
		i = 0;
		foreach(GameObject o in Buses)
		{
			o.SetActive (false);
		}

		foreach(GameObject o in Suspension)
		{
			o.SetActive (false);
		}
	
	}

	void Update()
	{
		t.text = PlayerPrefs.GetInt ("TotalScore") + " $";
		Debug.Log (PlayerPrefs.GetInt ("BusActive"));
		Debug.Log (money);
	}



	void Start()
	{
		AdmobAd.Instance ().LoadBannerAd (AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Top);
		AdmobAd.Instance ().ShowBannerAd ();

		suspensionIndex = 0;
		Buses [i].SetActive (true);
		// Awake hid every entry, so this shows the first bus and its suspension.
		Suspension [suspensionIndex].SetActive (true);
		Debug.Log ("Check It");
		// The price checks in SelectVehicle compare against this value, which is read once when
		// the scene starts and lowered by each purchase.
		money = PlayerPrefs.GetInt("TotalScore");
		// The ownership flags are cleared on each scene start, so a purchase is only remembered
		// within one visit.
		b1 = false; b2 = false; b3 = false; b4 = false;
	}


	public void Next()
	{
		i++;
		// The wrap assumes exactly four entries: Next from 3 goes to 0, and Pre from 0 goes to 3.
		if (i >= 4)
			i = 0;

		Buses [i].SetActive (true);
		Suspension [i].SetActive (true);
		// HideAll runs after the chosen entry is activated and skips index shown, so only that pair
		// stays visible.
		HideAll (i);
	}

	public void Pre()
	{
		i--;
		if (i < 0)
			i = 3;

		Buses [i].SetActive (true);
		Suspension [i].SetActive (true);
		HideAll (i);
	}

	void HideAll(int shown)
	{
		for (int k = 0; k < Buses.Length; k++) {
		
			if (k != shown)
				Buses [k].SetActive (false);
		}

		for(int j = 0;j< Suspension.Length;j++)
		{
			if(j != shown)
				Suspension[j].SetActive(false);
		}
	}

	public void SelectVehicle()
	{
		if (i == 0) {
			// The first bus costs nothing, so this stores 1 and goes straight to level selection.
			PlayerPrefs.SetInt ("BusActive", i + 1);
			Application.LoadLevel ("LevelSelection");
			next.SetActive (false);
			pre.SetActive(false);
			select.SetActive(false);
		}
	
		if (i == 1) {
			// For example, with money at 700 this passes, charges 600 and leaves 100. Selecting it
			// again doesn't charge, since b2 is now set, while index 2 would need 1000 and shows
			// NotHaveMoney.
			if (b2 || money >= 600) {
				if(!b2)
				{
					b2=true;
					PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 600);
					money -= 600;
				}
				// Stored as 2 for this bus, this is the value BusActive reads to choose which bus
				// to show.
				PlayerPrefs.SetInt ("BusActive", i + 1);

				HaveMoney.SetActive (true);
				next.SetActive (false);
				pre.SetActive(false);
				select.SetActive(false);
			}
			else 
			{
				NotHaveMoney.SetActive (true);
				next.SetActive (false);
				pre.SetActive(false);
				select.SetActive(false);
			}
		}


		if (i == 2) {
			if (b3 || money >= 1000) {
				if(!b3)
				{
					b3 =true;
					PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 1000);
					money -= 1000;
				}
				PlayerPrefs.SetInt ("BusActive", i + 1);
				HaveMoney.SetActive (true);
				next.SetActive (false);
				pre.SetActive(false);
				select.SetActive(false);
			}
			else 
			{
				NotHaveMoney.SetActive (true);
				next.SetActive (false);
				pre.SetActive(false);
				select.SetActive(false);
			}
		}

		if (i == 3) {
			if (b4 || money >= 1500) {
				if(!b4)
				{
					b4 =true;
					PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 1500);
					money -= 1500;
				}
				PlayerPrefs.SetInt ("BusActive", i + 1);
				HaveMoney.SetActive (true);
				next.SetActive (false);
				pre.SetActive(false);
				select.SetActive(false);
			}
			else 
			{
				NotHaveMoney.SetActive (true);
				next.SetActive (false);
				pre.SetActive(false);
				select.SetActive(false);
			}
		}
	}

	public void Ok1()
	{
		Application.LoadLevel ("LevelSelection");
	}


	/// <summary>
	/// Closes either dialog and brings back the navigation buttons that SelectVehicle hid.
	/// </summary>
	public void OkBut()
	{
		HaveMoney.SetActive (false);
		NotHaveMoney.SetActive (false);
		
		next.SetActive (true);
		pre.SetActive (true);
		select.SetActive (true);
	}

	public void OkBut2()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void BackBtn()
	{
		Application.LoadLevel (0);
	}



}
