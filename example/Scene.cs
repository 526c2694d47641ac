// The start: does the engine's part and no more. It builds the objects that the garage and the level
// scenes would hold, passes the commands typed one a line (see README.md) on as button clicks, trigger
// entries and frames, and prints a status line after each.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the garage and level scenes together, so one object holds both the store objects
/// and the pick-up and drop-off objects, and every command reaches both.
/// </summary>
public class Scene {
	public GameObject store, addCoin, buyBtn, priceTag, notification, car, pickPoint, dropPoint, pickCam, dropCam, clearedPanel;
	public List<GameObject> cars = new List<GameObject>();
	public GameObject[] waiting, dropped;
	public Text price, cash;

	public Scene() {
		StandInEngine.NewScene();
		for (int i = 0; i < 3; i++) {
			// The cars are named car0 to car2 and start off, so the garage has to turn one on
			// before Status shows a car index other than -1.
			cars.Add(Make("car" + i, false));
		}
		buyBtn = Make("BuyBtn", true);
		priceTag = Make("priceTag", true);
		notification = Make("notificationPanel", false);
		price = Make("priceTxt", true).AddComponent<Text>();
		cash = Make("currentCash", true).AddComponent<Text>();
		store = Make("StoreManager", true);
		// AddComponent runs a behaviour's Awake at once, so the AudioSource is already on the
		// object when StoreManager's Awake runs.
		store.AddComponent<AudioSource>();
		StoreManager storeManager = store.AddComponent<StoreManager>();
		storeManager.Cars = cars;
		storeManager.BuyBtn = buyBtn;
		storeManager.priceTxt = price;
		storeManager.currentCash = cash;
		storeManager.priceTag = priceTag;
		storeManager.btnNext = Make("btnNext", true).AddComponent<Button>();
		storeManager.notificationPanel = notification;
		storeManager.btnsound = new AudioClip { name = "btnsound" };
		addCoin = Make("AddCoin", true);
		addCoin.AddComponent<AddCoin>();

		pickPoint = Make("pick_point", true);
		// These tags are the same words that Command accepts as trigger entries.
		pickPoint.tag = "passenger";
		pickPoint.AddComponent<Collider>();
		// The drop point starts off. Command sends no trigger for an object that is off, so
		// "passenger_drop" does nothing until the pick-up has turned this point on.
		dropPoint = Make("drop_point", false);
		dropPoint.tag = "passenger_drop";
		dropPoint.AddComponent<Collider>();
		pickCam = Make("pick_cam", false);
		dropCam = Make("drop_cam", false);
		waiting = new[] { Make("civil_pick", false) };
		dropped = new[] { Make("civil_drop", false) };
		car = Make("car", true);
		// Both scripts sit on the one car, so each trigger entry sent to the car reaches both of
		// them.
		passenger_script pick = car.AddComponent<passenger_script>();
		pick.cam = pickCam;
		pick.pick_point = pickPoint;
		pick.civil_pick = waiting;
		passenger_drop drop = car.AddComponent<passenger_drop>();
		drop.cam = dropCam;
		drop.pick_point = dropPoint;
		drop.civil_drop = dropped;
		clearedPanel = Make("levelClearedPanel", false);
		Make("RaceManager", true).AddComponent<RaceManager>().levelClearedPanel = clearedPanel;
		// Awake has already run inside each AddComponent, before the fields above were set. This
		// first frame runs Start for every behaviour whose object is on, after all the wiring is
		// done.
		StandInEngine.Run(0);
	}

	/// <summary>
	/// An object made off still gets Awake for its behaviours, but they get no Start or Update
	/// until it is turned on.
	/// </summary>
	static GameObject Make(string name, bool active) {
		GameObject made = new GameObject(name);
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// "wait s" runs round(s / 0.02) frames, with at least one, and returns. For example, "wait
	/// 0.01" rounds 0.5 down to 0 and still runs one frame.
	/// </summary>
	public void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds)) {
			StandInEngine.Run(seconds);
			return;
		}
		if (line == "passenger" || line == "passenger_drop") {
			GameObject point = line == "passenger" ? pickPoint : dropPoint;
			if (point.activeSelf) {
				// The point's Collider is the argument. If no component on the car has
				// OnTriggerEnter, SendMessage only logs a line.
				car.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
			}
		} else {
			(line == "AddCoinMethod" ? addCoin : store).SendMessage(line);
		}
		// One frame after each click or trigger lets a newly shown behaviour run Start and Update,
		// and runs any Invoke that is already due.
		StandInEngine.Run(0);
	}

	static string On(GameObject shown) {
		return shown.activeSelf ? "on" : "off";
	}

	/// <summary>
	/// Shows -1 for the car when no car is on, and "-" for the level when no load has been asked
	/// for.
	/// </summary>
	public string Status() {
		return "cash " + cash.text + " | car " + cars.FindIndex(c => c.activeSelf) + " | price " + price.text
			+ " | buy " + On(buyBtn) + " | tag " + On(priceTag) + " | notice " + On(notification)
			+ " | level " + (Application.loadedLevelName ?? "-") + " | pick point " + On(pickPoint)
			+ " | drop point " + On(dropPoint) + " | pick cam " + On(pickCam) + " | drop cam " + On(dropCam)
			+ " | waiting " + On(waiting[0]) + " | dropped " + On(dropped[0]) + " | cleared " + On(clearedPanel);
	}

	static void Main() {
		Scene scene = new Scene();
		Console.WriteLine(scene.Status());
		string line;
		// Reads until end of input. Each line is trimmed, because Command compares whole lines.
		while ((line = Console.ReadLine()) != null) {
			scene.Command(line.Trim());
			Console.WriteLine(scene.Status());
		}
	}
}
