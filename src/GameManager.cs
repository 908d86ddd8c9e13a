using UnityEngine;
using System.Collections;

/// <summary>
/// The gameplay scene's manager: the objects the objectives show and hide, the counters, and the end of a level.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	public GameObject Civilians;
	public GameObject AniArrow;
	public GameObject AttackButton;
	public GameObject buttons;
	public GameObject Lady;
	public GameObject BagToPolice;
	public GameObject BagDestination;
	public GameObject BagToShowAfterCollide;
	public GameObject TerrorMsg;
	public GameObject terror2;
	public GameObject terror3;
	public GameObject bombObj;
	public GameObject GunMessage;
	public GameObject guntoShow;
	public GameObject GunToHide;
	public GameObject KillerObj;
	public GameObject CardToShow;
	public GameObject CardObj;
	public GameObject LevelComplete;

	public int BgId;
	public int TerrorCounter;
	public int Counter;

	GameObject[] messages;
	float[] openedAt;

	void Awake () {
		Instance = this;
		GameConstants.Reset();
		StaticVariables.reset();
	}

	void Start () {
		messages = new GameObject[] { BagToPolice, TerrorMsg, bombObj, GunMessage, KillerObj, CardObj };
		openedAt = new float[messages.Length];
	}

	public void TerrorNoCounter () {
		TerrorCounter++;
	}

	public void BombNoCounter () {
		Counter++;
	}

	// Called every frame once a goal is met; only the first call of a level acts.
	public void LevelCompleteCouroutine () {
		if (GameConstants.isGameOver)
			return;
		GameConstants.isGameOver = true;
		StartCoroutine(ShowLevelComplete());
	}

	IEnumerator ShowLevelComplete () {
		yield return new WaitForSeconds(1f);
		LevelComplete.SetActive(true);
	}

	// An objective message closes after 5 s and the controls come back, unless the level is over.
	void Update () {
		for (int i = 0; i < messages.Length; i++)
		{
			if (!messages[i].activeSelf)
			{
				openedAt[i] = -1;
			}
			else if (openedAt[i] < 0)
			{
				openedAt[i] = Time.time;
			}
			else if (Time.time - openedAt[i] >= 5f)
			{
				messages[i].SetActive(false);
				if (!GameConstants.isGameOver)
					buttons.SetActive(true);
			}
		}
	}
}
