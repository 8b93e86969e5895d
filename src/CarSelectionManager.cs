/*
 * Runs the car selection screen for four cars indexed 0 to 3. The arrow methods move indexno
 * around a ring, and Update redraws the shown car, buttons, lock and price from that index and the
 * purchase preferences. PurchaseCar spends coins to unlock a car, and SelectCar writes one-hot
 * preference flags that GameManager reads to spawn the chosen car. The coin balance lives in
 * coins1, and level rewards arrive through coinscore.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionManager : MonoBehaviour {

	public GameObject Compact;
	public GameObject Jeep;
	public GameObject PickUp;
	public GameObject Bmw;
	public bool Jeepispurchased;
	public bool Pickupispurchased;
	public bool Bmwispurchased;
	public GameObject Purchasebtn;
	public GameObject Selectbtn;
	public GameObject Lockimage;
	public Text coinstext;
	public Text PurchaseRateText;
	public GameObject purchaseRate;
	/// <summary>
	/// Working copy of the balance. PurchaseCar checks and deducts from this field and writes it
	/// back to coins1, while the coin text reads coins1.
	/// </summary>
	public int coins;
	public int indexno;
	void Start () {

		Time.timeScale = 1;
		// GameManager stages level rewards in coinscore; adding them here and zeroing coinscore
		// right after credits each reward once. For example, 800 saved plus 500 earned gives 1300.
		coins = PlayerPrefs.GetInt ("coins1") + PlayerPrefs.GetInt ("coinscore");
		PlayerPrefs.SetInt ("coins1", coins);
		PlayerPrefs.SetInt ("coinscore", 0);
		indexno = 0;
		// The selection is reset to the compact car on each visit, so a previous choice must be
		// selected again.
		PlayerPrefs.SetInt ("Compact", 1);
		PlayerPrefs.SetInt ("Jeep", 0);
		PlayerPrefs.SetInt ("Pickup", 0);
		PlayerPrefs.SetInt ("Bmw", 0);

	}
	
	// Update is called once per frame
	void Update () {

		coinstext.text = " Coins : $ " + PlayerPrefs.GetInt ("coins1");
		if (indexno == 0) {
			Compact.SetActive (true);
			Jeep.SetActive (false);
			PickUp.SetActive (false);
			Bmw.SetActive (false);
			Purchasebtn.SetActive (false);
			Selectbtn.SetActive (true);
			purchaseRate.SetActive (false);
			Lockimage.SetActive (false);

		} else if (indexno == 1) {
			// Purchase state uses lowercase keys, separate from the selection keys that SelectCar
			// writes.
			if (PlayerPrefs.GetInt ("jeep_purchased") == 1) {
				Compact.SetActive (false);
				Jeep.SetActive (true);
				PickUp.SetActive (false);
				Bmw.SetActive (false);
				Selectbtn.SetActive (true);
				Purchasebtn.SetActive (false);
				purchaseRate.SetActive (false);
				Lockimage.SetActive (false);
				Debug.Log ("chalraha hai");

			} 
			else {
				// For a locked car the purchase controls and price are shown, and the model keeps
				// whatever NextCar or Prevcar last activated.
				Selectbtn.SetActive(false);
				Purchasebtn.SetActive(true);
				purchaseRate.SetActive(true);
				Lockimage.SetActive(true);
				PurchaseRateText.text="$ 1000";
				                
			}

		} else if (indexno == 2) {
			if (PlayerPrefs.GetInt ("pickup_purchased") == 1) {
				Compact.SetActive (false);
				Jeep.SetActive (false);
				PickUp.SetActive (true);
				Bmw.SetActive (false);
				Selectbtn.SetActive (true);
				Purchasebtn.SetActive (false);
				purchaseRate.SetActive (false);
				Lockimage.SetActive (false);
			
			}
			else {
				Selectbtn.SetActive(false);
				Purchasebtn.SetActive(true);
				purchaseRate.SetActive(true);
				Lockimage.SetActive(true);
				PurchaseRateText.text="$ 1500";
				
			}

		} else if (indexno == 3) {
			if (PlayerPrefs.GetInt ("bmw_purchased") == 1) {
				Compact.SetActive (false);
				Jeep.SetActive (false);
				PickUp.SetActive (false);
				Bmw.SetActive (true);
				Selectbtn.SetActive (true);
				Purchasebtn.SetActive (false);
				purchaseRate.SetActive (false);
				Lockimage.SetActive (false);
				
			} 
			else {
				Selectbtn.SetActive(false);
				Purchasebtn.SetActive(true);
				purchaseRate.SetActive(true);
				Lockimage.SetActive(true);
				PurchaseRateText.text="$ 2000";
	           
			 }
		} else {
		
		}

	}
	public void NextCar()
	{
		// Steps forward and wraps from 3 to 0, since 3 becomes 4 and is then reset. The model
		// toggles below make the change show at once.
		if (indexno >= 0 && indexno < 4) {

			indexno++;
		}
		if (indexno == 4) {
			indexno = 0;
						
		}
		if (indexno == 0) {
			Compact.SetActive (true);
			Jeep.SetActive (false);
			PickUp.SetActive (false);
			Bmw.SetActive (false);

		}
		if (indexno == 1) {
			Compact.SetActive (false);
			Jeep.SetActive (true);
			PickUp.SetActive (false);
			Bmw.SetActive (false);
			
		}
		if (indexno == 2) {
			Compact.SetActive (false);
			Jeep.SetActive (false);
			PickUp.SetActive (true);
			Bmw.SetActive (false);
			
		}
		if (indexno == 3) {
			Compact.SetActive (false);
			Jeep.SetActive (false);
			PickUp.SetActive (false);
			Bmw.SetActive (true);
			
		}
	}
	public void Prevcar()
	{
		// Steps back and wraps from 0 to 3 by way of -1.
		if (indexno >= 0 && indexno < 4)
			indexno--;
		if (indexno<0) {
			indexno=3;
		}
		if (indexno == 3) {
			Compact.SetActive (false);
			Jeep.SetActive (false);
			PickUp.SetActive (false);
			Bmw.SetActive (true);
			
		}
		if (indexno == 2) {
			Compact.SetActive (false);
			Jeep.SetActive (false);
			PickUp.SetActive (true);
			Bmw.SetActive (false);
			
		}
		if (indexno == 1) {
			Compact.SetActive (false);
			Jeep.SetActive (true);
			PickUp.SetActive (false);
			Bmw.SetActive (false);
			
		}
		if (indexno == 0) {
			Compact.SetActive (true);
			Jeep.SetActive (false);
			PickUp.SetActive (false);
			Bmw.SetActive (false);
			
		}
	}
	public void NextScene()
	{
		// Goes to the mode menu directly, not through the loading scene.
		Application.LoadLevel ("GameMode");
	}
	public void Back()
	{
		LoadingManager.LeveltoLoad = 0;
		Application.LoadLevel ("LoadingScene");
	}
	public void PurchaseCar()
	{
		// A purchase needs at least the price shown in Update (1000, 1500 or 2000). With 1200
		// coins the jeep leaves 200, and with too few coins nothing changes.
		if (indexno == 1 && coins>=1000) {
			PlayerPrefs.SetInt ("jeep_purchased", 1);
			coins=coins-1000;
			PlayerPrefs.SetInt ("coins1",coins);


		}
		if (indexno == 2 && coins>=1500) {
			PlayerPrefs.SetInt ("pickup_purchased", 1);
			coins=coins-1500;
			PlayerPrefs.SetInt ("coins1",coins);

		}
		if (indexno == 3 && coins>=2000) {
			PlayerPrefs.SetInt ("bmw_purchased", 1);
			coins=coins-2000;
			PlayerPrefs.SetInt ("coins1",coins);

		}
	}
	public void SelectCar()
	{
		// Sets exactly one of the four flags to 1, so GameManager.Start spawns one car. No
		// purchase check is made here, because Update hides the select button while the car is
		// locked.
		if (indexno == 0) {
			PlayerPrefs.SetInt ("Compact", 1);
			PlayerPrefs.SetInt ("Jeep", 0);
			PlayerPrefs.SetInt ("Pickup", 0);
			PlayerPrefs.SetInt ("Bmw", 0);
			
			
		}
		if (indexno == 1) {
			PlayerPrefs.SetInt ("Compact", 0);
			PlayerPrefs.SetInt ("Jeep", 1);
			PlayerPrefs.SetInt ("Pickup", 0);
			PlayerPrefs.SetInt ("Bmw", 0);
			
		}
		if (indexno == 2) {
			PlayerPrefs.SetInt ("Compact", 0);
			PlayerPrefs.SetInt ("Jeep", 0);
			PlayerPrefs.SetInt ("Pickup", 1);
			PlayerPrefs.SetInt ("Bmw", 0);
			
			
		}
		if (indexno == 3) {
			PlayerPrefs.SetInt ("Compact", 0);
			PlayerPrefs.SetInt ("Jeep", 0);
			PlayerPrefs.SetInt ("Pickup", 0);
			PlayerPrefs.SetInt ("Bmw", 1);
			
			
		}
	}
}
