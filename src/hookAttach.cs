/*
 * Trigger that advances crane delivery steps. In levels 4, 9 and 7, the first entry while once is
 * false does several things. It shows a roof or counter object and raises the shared count. It
 * then enables the parking target for counts 1 to 3. Level 4 also aims the car's guide arrow at
 * that target. Level 8 swaps block objects on every entry, with no flag check.
 */
using UnityEngine;
using EVP;

public class hookAttach : MonoBehaviour {
	/// <summary>
	/// Static, so all instances share it. After any instance handles an entry, the level branches
	/// ignore entries until something sets it back to false.
	/// </summary>
	public static bool once;
	public GameObject roof1, roof2, towerRoofOne, towerRoofTwo, towerCounterOne, blocks1, blocks2, parkingOne, parkingTwo, parkingThree, parkingOneLevelSeven, parkingTwoLevelSeven, parkingThreeLevelSeven,
	  parkingOneLevelNine, parkingTwoLevelNine, parkingThreeLevelNine;
	/// <summary>
	/// Static and shared. Every instance's Start resets it to 0 along with once.
	/// </summary>
	public static int count = 0;

	// Use this for initialization
	void Start()
	{
		count = 0;
		once = false;
	}

	/// <summary>
	/// Any collider triggers this; the other object is only printed, not tested.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{   
		if(Gameconstant.selectedlevel == 4 && !once){
			print(other.gameObject.name);
			roof1.SetActive(true);
            once = true;
            // Counts above 3 enable no parking object.
            count++;
			if (count==1) {
				parkingOne.SetActive(true);
                // Requires the "Maincar" object to have a child "ArrowParent" whose first child
                // carries a LookAt component.
                GameObject.FindGameObjectWithTag("Maincar").transform.Find("ArrowParent").transform.GetChild(0).gameObject.GetComponent<LookAt>().target = parkingOne.transform;
			}
            else if (count==2) {
                parkingTwo.SetActive(true);
                GameObject.FindGameObjectWithTag("Maincar").transform.Find("ArrowParent").transform.GetChild(0).gameObject.GetComponent<LookAt>().target = parkingTwo.transform;
            }
            else if (count==3) {
                parkingThree.SetActive(true);
                GameObject.FindGameObjectWithTag("Maincar").transform.Find("ArrowParent").transform.GetChild(0).gameObject.GetComponent<LookAt>().target = parkingThree.transform;
            }
            print ("COUNT OF 4 : " + count);
            roof2.SetActive(false);
        }
		if(Gameconstant.selectedlevel == 9 && !once){
			print(other.gameObject.name);
            towerRoofOne.SetActive(true);
            once = true;
            count++;
            print ("COUNT OF 9 : " + count);
            if (count==1) {
                parkingOneLevelNine.SetActive(true);
            }
            else if (count==2) {
                parkingTwoLevelNine.SetActive(true);
            }
            else if (count==3) {
                parkingThreeLevelNine.SetActive(true);
            }
        }
		if(Gameconstant.selectedlevel == 7 && !once)
		{
			print(other.gameObject.name);
			towerCounterOne.SetActive(true);
			once = true;
            count++;
            print ("COUNT OF 7 : " + count);
            if (count==1) {
                parkingOneLevelSeven.SetActive(true);
            }
            else if (count==2) {
                parkingTwoLevelSeven.SetActive(true);
            }
            else if (count==3) {
                parkingThreeLevelSeven.SetActive(true);
            }
        }
		// No once check here, so each entry by any collider repeats the swap.
		if(Gameconstant.selectedlevel == 8){
			blocks1.SetActive(false);
			blocks2.SetActive(true);
		}
    }
}
