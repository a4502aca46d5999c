/*
 * Lets the crane hook carry damaged cars to their parking spots. Each frame a ray from the hook
 * picks up a damagecar, hides it and shows the matching car model on the hook. Hitting a park
 * target while carrying swaps that model for a parked copy and counts the delivery. After two
 * deliveries the crane's own parking marker appears, and entering a park trigger then reports
 * completion.
 */
using UnityEngine;
using TouchScript.Gestures;

public class hookworking : MonoBehaviour {


	RaycastHit hit;
	public GameObject hook;
	public float distance = 1f;
	bool damagecarpicked = false;
	private GameObject Mainparking;
	private GameObject cardamage1parking;
	private GameObject cardamage2parking;
	private GameObject craneparking;
	private GameObject damagecar1;
	private GameObject damagecar2;
	public GameObject hookcar1;
	public GameObject hookcar2;
	public GameObject damagecar1park;
	public GameObject damagecar2park;
	public GameCompleteScript gamecond;
	private bool doneflag;
	private bool done = false;
	private bool done1 = false;
	private int carcount;
	// Use this for initialization
	void Start () {
		// These are looked up by name once. The later SetActive calls need each of these objects
		// to exist and to have a first child.
		Mainparking = GameObject.Find ("MainParking");
		cardamage1parking = GameObject.Find ("damagecar1parking");
		cardamage2parking = GameObject.Find ("damagecar2parking");
		craneparking = GameObject.Find ("craneparking");
	}
	
	// Update is called once per frame
	void Update () {
		
		Debug.Log ("car counter : " + carcount);
		if (carcount == 2 && !doneflag) {
			craneparking.transform.GetChild(0).gameObject.SetActive (true);
			doneflag = true;	
		}
		Debug.DrawRay (hook.transform.position, hook.transform.forward * distance);
		// distance is the ray's reach: 1 for a car, 2 while carrying one.
		if (Physics.Raycast (hook.transform.position, hook.transform.forward * distance, out hit, distance)) {
			Debug.Log("hit collider in hook : " + hit.collider.tag);
			if(hit.collider.tag == "damagecar" && !damagecarpicked)
			{
				Debug.Log("gameobject name : " + hit.collider.gameObject.name);
				// Untagging keeps the same car from being picked again. Matching by name decides
				// which hook model to show.
				hit.collider.gameObject.tag = "Untagged";
				if (hit.collider.gameObject.name == hookcar2.name) {
					hookcar2.SetActive (true);
				}
				else if(hit.collider.gameObject.name == hookcar1.name){
					hookcar1.SetActive (true);
				}
				hit.collider.gameObject.SetActive (false);
				// The hidden original is parented to the hook at a fixed local offset, so it
				// travels with the hook.
				hit.collider.gameObject.transform.parent = hook.transform;
				hit.collider.gameObject.transform.localPosition = new Vector3 (11.1f, -11.2f, 10.9f);
				damagecarpicked = true;
				distance = 2f;
			}
			
			if(hit.collider.tag=="park" && damagecarpicked)
			{
				damagecarpicked = false;
				hit.collider.gameObject.SetActive(false);
				carcount++;
				// Whichever hook model is active tells which car was carried. Its pose is copied
				// so the parked car appears where it was released.
				if (hookcar2.activeSelf) {
					gamecond.LevelComp();
					hookcar2.SetActive (false);
					damagecar2park.SetActive (true);
					damagecar2park.transform.position = hookcar2.transform.position;
					damagecar2park.transform.rotation = hookcar2.transform.rotation;
				}
				else {
					gamecond.LevelComp();
					hookcar1.SetActive (false);
					damagecar1park.SetActive (true);
					damagecar1park.transform.position = hookcar1.transform.position;
					damagecar1park.transform.rotation = hookcar1.transform.rotation;
				}
				distance = 1f;
				
			}
		}
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "park") {
			if(!done1)
			{
				done1 = true;
				coll.gameObject.SetActive(false);
			}
			if(!done)
			{
				cardamage1parking.transform.GetChild(0).gameObject.SetActive(true);
				cardamage2parking.transform.GetChild(0).gameObject.SetActive(true);
				done = true;
			}
			// doneflag is set once carcount reaches 2, so LevelComp runs here only after both cars
			// are delivered.
			if (doneflag) {
				gamecond.LevelComp();
			}
		}
	}
}
