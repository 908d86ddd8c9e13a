/*
 * Handles the player's trigger contacts for several missions, acting on the tag of what it
 * touches. Most pickups hide the touched object and show a message through GameManager.Instance.
 * They also hide the control buttons and point a lookAt or lookAtBomb component at the next goal.
 * Reaching a destination after its pickup, or touching the matching suspicious bag, calls
 * GameManager.Instance.LevelCompleteCouroutine. StaticVariables.IsBagPickedUp and IsCardPickedUp
 * carry pickup state from pickup to destination. Update also completes level 8 at Counter 3 and
 * level 9 at TerrorCounter 3.
 */
using UnityEngine;
using System.Collections;

public class FootballScript : MonoBehaviour 
{
	public Transform Player;
	public GameObject PoliceMan;
	public GameObject Killer;
	public GameObject PlasticBomb;
	public GameObject OLdTimerBomb;
	public GameObject TArgetTerror2;
	public GameObject TargetTerror3;
	public GameObject GunDes;
	public GameObject LevelToEnd;
	
	bool GunDestination;
	
	private bool OneAnin=true;

	// Use this for initialization
	void Start () 
	{
		// Replaces any inspector value with the Player-tagged object found at start.
		Player = GameObject.FindWithTag("Player").transform;
	}

	IEnumerator EndSmell()
	{
		// Waits half a second less than the Attack clip, e.g. 1.5 s for a 2 s clip. OneAnin makes
		// the completion happen once even if several Bomb contacts start this coroutine.
		yield return new WaitForSeconds(GameObject.FindWithTag("Player").animation["Attack"].length - 0.5f);
		
		if(OneAnin)
		{
			OneAnin = false;
			GameManager.Instance.LevelCompleteCouroutine();
		}
	}

	IEnumerator EndBarking()
	{
		// Waits half a second past the Attack clip's length, e.g. 2.5 s for a 2 s clip.
		yield return new WaitForSeconds(GameObject.FindWithTag("Player").animation["Attack"].length + .5f);
		GameManager.Instance.LevelCompleteCouroutine();

	}
	
	void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.tag == "Bag")
		{
			col.gameObject.SetActive(false);

			LevelToEnd.SetActive(true);

			GameManager.Instance.BagToPolice.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
			Player.GetComponentInChildren<lookAt>().Target = GameManager.Instance.BagDestination.transform;
			
			GameManager.Instance.BagToShowAfterCollide.SetActive(true);
			StaticVariables.IsBagPickedUp = true;
			
		}
		
		
		
		
		if(col.gameObject.tag == "Bomb")
		{
			
			GameObject.FindWithTag("Player").animation.Play("Attack");
			StartCoroutine(EndSmell());

		}

		// Requiring IsAlive, and clearing it just below, keeps one terrorist from being counted
		// twice. TerrorCounter must also be under 3.
		if(col.gameObject.tag == "terrorist" && GameManager.Instance.TerrorCounter < 3 && col.gameObject.GetComponent<terror_Status>().IsAlive)
		{

			col.gameObject.SetActive(false);
			col.gameObject.GetComponent<terror_Status>().IsAlive = false;
			GameManager.Instance.TerrorNoCounter();
			// After TerrorNoCounter, a count of 1 or 2 reveals the next terrorist and aims
			// lookAtBomb at it; at 3, Update finishes level 9.
			if(GameManager.Instance.TerrorCounter == 1)
			{
				GameManager.Instance.TerrorMsg.SetActive(true);
				GameManager.Instance.buttons.SetActive(false);
				GameManager.Instance.terror2.SetActive(true);
				Player.GetComponentInChildren<lookAtBomb>().TargetBomb = TArgetTerror2.transform;
			}

			if(GameManager.Instance.TerrorCounter == 2)
			{
				GameManager.Instance.TerrorMsg.SetActive(true);
				GameManager.Instance.buttons.SetActive(false);
				GameManager.Instance.terror3.SetActive(true);
				Player.GetComponentInChildren<lookAtBomb>().TargetBomb = TargetTerror3.transform;
			}
		}
		
		
		// The bombs form a chain: Magnetic points to PlasticBomb, PlasticBomb points to
		// OLdTimerBomb, and OldTimerBomb only counts.
		if(col.gameObject.tag == "Magnetic")
		{
			
			col.gameObject.SetActive(false);
			GameManager.Instance.BombNoCounter();
			Player.GetComponentInChildren<lookAtBomb>().TargetBomb = PlasticBomb.transform;
			GameManager.Instance.bombObj.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
		}
		
		if(col.gameObject.tag == "PlasticBomb")
		{
			col.gameObject.SetActive(false);
			GameManager.Instance.BombNoCounter();
			Player.GetComponentInChildren<lookAtBomb>().TargetBomb = OLdTimerBomb.transform;
			GameManager.Instance.bombObj.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
		}
		if(col.gameObject.tag == "OldTimerBomb")
		{
			col.gameObject.SetActive(false);
			GameManager.Instance.BombNoCounter();
		}
		
		if(col.gameObject.tag == "Ak47")
		{
			col.gameObject.SetActive(false);
			GameManager.Instance.GunMessage.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
			// GunDestination is set only here, so the GunDes trigger completes the level only
			// after the Ak47 pickup.
			GunDestination = true;
			GameManager.Instance.guntoShow.SetActive(true);
			GameManager.Instance.GunToHide.SetActive(false);
			Player.GetComponentInChildren<lookAtBomb>().TargetBomb = GunDes.transform;
		}
		
		if(col.gameObject.tag == "GunDes" && GunDestination)
		{
			
			GameManager.Instance.LevelCompleteCouroutine();
		}
		
		// Only the bag whose BagId_Status.Status equals GameManager's BgId completes the level.
		if(col.gameObject.tag == "Sus_Bag" && GameManager.Instance.BgId == col.gameObject.GetComponent<BagId_Status>().Status)
		{ 
			col.transform.GetChild(0).gameObject.SetActive(true);
			Player.GetComponent<lookAtBomb>().enabled = true;
			Player.GetComponent<Animation>().Play("Attack");
			GameManager.Instance.buttons.SetActive(false);
			GameManager.Instance.LevelCompleteCouroutine();
		}
		
		
		if(col.gameObject.tag == "ThiefIdentity")
		{
			col.gameObject.SetActive(false);
			GameManager.Instance.KillerObj.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
			Player.GetComponentInChildren<lookAt>().Target = Killer.transform;
		}
		
		// The pickup flags are static, so they keep their values across scene loads.
		if(col.gameObject.tag == "BagDes" && StaticVariables.IsBagPickedUp)
		{
			GameManager.Instance.LevelCompleteCouroutine();
		}
		
		if(col.gameObject.tag == "CardDes" && StaticVariables.IsCardPickedUp)
		{
			GameManager.Instance.LevelCompleteCouroutine();
		}
		
		// Checking !IsCardPickedUp means the card pickup runs only once.
		if(col.gameObject.tag == "card" && !StaticVariables.IsCardPickedUp)
		{
			
			
			
			col.gameObject.SetActive(false);
			StaticVariables.IsCardPickedUp = true;
			GameManager.Instance.CardToShow.SetActive(true);
			Player.GetComponentInChildren<lookAt>().evidence = PoliceMan.transform;
			
			GameManager.Instance.CardObj.SetActive(true);
			GameManager.Instance.buttons.SetActive(false);
		}
	}


	IEnumerator ObjectiveCard()
	{
		yield return new WaitForSeconds(5f);
		GameManager.Instance.CardObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{

		// While the condition holds, LevelCompleteCouroutine is called again every frame.
		if (StaticVariables.levelId == 8 && GameManager.Instance.Counter == 3) 
		{
			GameManager.Instance.LevelCompleteCouroutine();
		}

		if(StaticVariables.levelId == 9 && GameManager.Instance.TerrorCounter == 3)
		{
			GameManager.Instance.LevelCompleteCouroutine();
		}
	}
}
