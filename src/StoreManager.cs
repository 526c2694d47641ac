/*
 * Runs a car-selection store screen that shows one car at a time from Cars and sells the locked
 * cars using cash kept in PlayerPrefs. Next and Previous move index through 0, 1 and 2, switch the
 * car GameObjects and write each car's price into priceTxt. Update reads that text back into
 * carPrice every frame. buy spends the cash and marks the car as owned. goNext stores the shown
 * index as "SelectedCar".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour {
	public List <GameObject> Cars;
	public GameObject BuyBtn;       // this button is visible when the cars is locked
	public Text priceTxt;           // this text contains price of the cars
	public Text currentCash;        // this text contains the user's cash
	public GameObject priceTag;
	public Button btnNext;

	/// <summary>
	/// The position of the shown car in Cars. The navigation code only handles 0, 1 and 2, so Cars
	/// needs at least three entries.
	/// </summary>
	public int index;


	public GameObject notificationPanel;


	public AudioClip btnsound;

	string C_price;
	/// <summary>
	/// These are ownership keys in PlayerPrefs, where a value of 1 marks a car as bought. Index 1
	/// is checked against car3 and index 2 against car4.
	/// </summary>
	private string car2 = "car2"; 
	private string car3 = "car3";
	private string car4 = "car4";
	int carPrice;
	/// <summary>
	/// This is the value written to an ownership key on purchase, and it matches the "!= 1" locked
	/// checks.
	/// </summary>
	int value= 1;
		void Awake(){
		// Sets normal time scale, because the Invoke delay in buy runs on scaled time and would
		// not fire at a scale of 0.
		Time.timeScale = 1;

	}
	// Use this for initialization
	void Start () {

		index = 0;
		Cars[index].SetActive (true);
		// Start writes the cash as a plain number, and Update adds the "$" prefix on the next
		// frame.
		currentCash.text = PlayerPrefs.GetInt("cash").ToString();

		BuyBtn.SetActive (false);
		priceTxt.text="$0";
	
	}
	void Update () {


		// Strips the leading '$', so "$20000" gives 20000. priceTxt must always hold '$' followed
		// by an integer, or int.Parse throws.
		C_price = priceTxt.text.Substring(1, priceTxt.text.Length - 1);
		carPrice= int.Parse (C_price);
		currentCash.text ="$"+ PlayerPrefs.GetInt("cash");


	}


	public void Next ()
	{
		// The sound plays when SoundStatus is "ON" or was never set, since GetString returns an
		// empty string for a missing key.
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}

		// Steps forward 0→1→2→0. A car with an ownership key other than 1 gets the buy button and
		// its price, otherwise the price shows "$0".
		if (index == 0) {

			Cars [index].SetActive (false);
			index++;
			Cars [index].SetActive (true);
			if (PlayerPrefs.GetInt (car3) != 1) {
				BuyBtn.SetActive (true);
				priceTag.SetActive (true);

				priceTxt.text = "$20000";
			} else {
				BuyBtn.SetActive (false);
				priceTag.SetActive (true);
				priceTxt.text = "$0";


			}
				
			print ("sss" + index);
		

		} else if (index == 1) {
			Cars [index].SetActive (false);
			index++;
			Cars [index].SetActive (true);
			if (PlayerPrefs.GetInt (car4) != 1) {
				BuyBtn.SetActive (true);
				priceTag.SetActive (true);

				print ("aaaaaaa");
				priceTxt.text = "$50000";
			} else {
				BuyBtn.SetActive (false);
				priceTag.SetActive (true);
				priceTxt.text = "$0";


			}

			print ("sss" + index);
			

		} else if (index == 2) {
			Cars [index].SetActive (false);
			index = 0;

			Cars [index].SetActive (true);
			if (PlayerPrefs.GetInt (car2) != 1) {
				BuyBtn.SetActive (false);
				priceTag.SetActive (true);
				priceTxt.text = "$0";
			} else {
				BuyBtn.SetActive (false);
				priceTag.SetActive (true);
				priceTxt.text = "$0";


			}

			

		}
	}



	public void Previous ()
	{if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}
		// Steps backward 0→2→1→0, using the same mapping from index to key as Next.
		if (index == 0) {
			Cars [index].SetActive (false);
			index = 2;
			Cars [index].SetActive (true);
			if (PlayerPrefs.GetInt (car4) != 1) {
				BuyBtn.SetActive (true);
				priceTag.SetActive (true);
				priceTxt.text = "$50000";
			} else {
			
				BuyBtn.SetActive (false);
				priceTag.SetActive (true);
				priceTxt.text = "$0";


			}

		
		} else if (index == 1) {
			Cars [index].SetActive (false);
			index--;

			Cars [index].SetActive (true);

			// Index 0 has no ownership check, so both the buy button and the price tag are hidden
			// here.
			BuyBtn.SetActive (false);
			priceTag.SetActive (false);
			priceTxt.text = "$0";
		} else if (index == 2) {
			Cars [index].SetActive (false);
			index--;
			Cars [index].SetActive (true);
			if (PlayerPrefs.GetInt (car3) != 1) {
				BuyBtn.SetActive (true);
				priceTag.SetActive (true);
				priceTxt.text = "$20000";
			} else {
				BuyBtn.SetActive (false);
				priceTag.SetActive (true);
				priceTxt.text = "$0";


			}
		}
	}

	public void buy(){
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}
		Debug.Log ("RemainingCash" + PlayerPrefs.GetInt ("cash"));
		// carPrice comes from Update's parse of priceTxt, so a shown "$0" lets any cash amount
		// pass.
		if (PlayerPrefs.GetInt ("cash") >= carPrice) {
			if (index == 1) {
			
			
				PlayerPrefs.SetInt (car3, value);
				priceTxt.text = "$0";
				BuyBtn.SetActive (false);
				// Cash is read again at this point, so 30000 cash against "$20000" leaves 10000.
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - carPrice);
				Debug.Log (PlayerPrefs.GetInt ("cash"));
		}
			if (index == 2) {

				PlayerPrefs.SetInt (car4, value);
				priceTxt.text = "$0";
				BuyBtn.SetActive (false);

				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - carPrice);
			}
		
			priceTag.SetActive (false);
	
	
		} else {

			// When cash is short, shows the notification for two seconds and adds 10000 to the
			// stored cash. It then calls "QuanPing" on the current Android activity through
			// UnityPlayer.
			notificationPanel.SetActive (true);
			Invoke ("HideNotification", 2f);
			Debug.Log ("QuanPing");

			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10000);
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("QuanPing");
				}
			}

		}


	}

	public void goBack ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}
		Application.LoadLevel ("MainMenu");
	}


	public void goNext ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}
		// LoadLevel doesn't end this method, so the index is saved and "ChaPing" is called even
		// after the scene change is requested.
		if(!BuyBtn.activeSelf){
			Application.LoadLevel ("Levelselection");
		}

		PlayerPrefs.SetInt("SelectedCar", index);

		Debug.Log ("ChaPing");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("ChaPing");
			}
		}
	}

	/// <summary>
	/// Called by name through Invoke from buy.
	/// </summary>
	public void HideNotification(){
		notificationPanel.SetActive (false);
	}

}
