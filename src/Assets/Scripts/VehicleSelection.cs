/*
 * Runs the vehicle selection screen. On start it sizes GUI elements to the screen. After that,
 * each tap that ends pages through vehicles 0..4, buys a locked vehicle with game cash, or
 * confirms the choice and loads scene 0. Unlock state is a bitmask in GameData.vehiclesUnlocked,
 * where bit i stands for vehicle i. The vehicles, specs, desc and costs arrays are all indexed by
 * id, so each needs at least five entries.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour {
	public GameObject[] vehicles;
	public GUITexture[] specs;
	public GUITexture next, prev;
	public GUIText cardesc;
	public string[] desc;
	public int id = 0;
	public GameObject click;
	public GameObject persistent;
	public ButtonScript select;
	public GameObject buymenu;
	public GUITexture buybg,buycash;
	public GUIText amount;
	public int[] costs;
	public GUITexture topCash;
	public GUIText gameMoney;
	// Use this for initialization
	void Start () {
		id = 0;
		Instantiate(persistent, transform.position, Quaternion.identity );
		//Arrow buttons
		var arrowSize = 0.057273768f * Screen.width;
		topCash.pixelInset = new Rect (0,0,0.6f * arrowSize,0.6f * arrowSize);
		// The factor 873 serves as a reference screen width, and the division is done on integers.
		// At width 1746, a base size of 15 becomes 30.
		gameMoney.fontSize = 15 * Screen.width / 873;
		gameMoney.text = GameData.obj.gcash.ToString();
		next.pixelInset = new Rect (  0f, 0f, arrowSize, arrowSize);
		prev.pixelInset = new Rect (  0f, 0f, arrowSize, arrowSize);
		buybg.pixelInset = new Rect (  0f, 0f, Screen.width * 1.2f, arrowSize * 1.2f);
		buycash.pixelInset = new Rect (  0f, 0f, 0.8f * arrowSize, 0.8f * arrowSize);
		
		//Select Buttons
		var selectx = 0.22909507f * Screen.width;
		var selecty = 0.14084508f * Screen.height;
		select.guiTexture.pixelInset = new Rect ( 0, 0, selectx, selecty);
		
		//Amount
		amount.fontSize = 30 * Screen.width / 873;
		
		//Card Description
		cardesc.fontSize = 35 * Screen.width / 873;
		
		//Specification
		foreach (var spec in specs)
			spec.pixelInset = new Rect (0, 0, 0.22909507f * Screen.width, 0.35211268f * Screen.height);
		
	}
		
	// Update is called once per frame
	void Update () {
		//Make sure there is at least one touch
		if (Input.touchCount == 0 )
			return;
		
		Touch t = Input.GetTouch(0);	//Get Information about the first touch.
		
		// Acting only when the finger lifts means one tap triggers one action.
		if (t.phase != TouchPhase.Ended)
			return;
		
		// Select Car
		if(select.guiTexture.HitTest(t.position) && !buymenu.activeInHierarchy){
			GameData.obj.id = id;
			click.audio.Play();
			Application.LoadLevel(0);
		}
		
		// Next Vehicle
		if(next.HitTest(t.position) && id < 4){
			vehicles[id].SetActive(false);
			specs[id].enabled = false;
			click.audio.Play();
			id++;
			if (id == 4)
				next.enabled = false;
			if(id == 1)
				prev.enabled = true;
			vehicles[id].SetActive(true);
			cardesc.text = desc[id];
			// Here << binds tighter than &. For id 2 with mask 5 (binary 101), 4&5=4, so the
			// vehicle is unlocked. With mask 3, the result is 0 and the buy menu opens.
			if ((1 << id & GameData.obj.vehiclesUnlocked) == 0){
				buymenu.SetActive(true);
			}
			else
				buymenu.SetActive(false);
			amount.text = "BUY "+ costs[id].ToString();
			specs[id].enabled = true;
		}
		
		// Previous Vehicle
		if(prev.HitTest(t.position) && id > 0){
			vehicles[id].SetActive(false);
			click.audio.Play();
			specs[id].enabled = false;
			id--;
			if (id == 3)
				next.enabled = true;
			if (id == 0)
				prev.enabled = false;
			vehicles[id].SetActive(true);
			cardesc.text = desc[id];
			if ((1 << id & GameData.obj.vehiclesUnlocked) == 0){
				buymenu.SetActive(true);
			}
			else
				buymenu.SetActive(false);
			amount.text = "BUY "+ costs[id].ToString();
			specs[id].enabled = true;
		}
		
		// Buy Vehicle
		if(buymenu.activeInHierarchy && buybg.HitTest(t.position)){
			click.audio.Play();
			// If cash falls short, the tap only plays the click.
			if(GameData.obj.gcash >= costs[id]){
				// The buy sets the vehicle's bit, deducts its cost, refreshes the cash label, and
				// saves so the purchase persists.
				GameData.obj.vehiclesUnlocked = (1 << id) | GameData.obj.vehiclesUnlocked;
				buymenu.SetActive(false);
				GameData.obj.gcash = GameData.obj.gcash - costs[id];
				gameMoney.text = GameData.obj.gcash.ToString();
				GameData.obj.Save();
			}
		}
		
	}
}
