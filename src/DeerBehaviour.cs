/*
 * Makes the Dead model flee from Source and die when Source attacks it. Each frame, if Source is
 * within 50 units and the agent has come to rest, Dead runs to a random Target. Touching a
 * Player-tagged collider while Source plays Attack sets isDeathComes. The next Update then swaps
 * Dead for a ragdoll, increments StaticVariables.LookAtIndex and destroys this object two seconds
 * later.
 */
using UnityEngine;

public class DeerBehaviour : MonoBehaviour 
{

	public GameObject Source;
	public GameObject Arrow;
	public GameObject Dead;
	public GameObject DeadParent;
	public Transform[] Target;
	int targetIndex;
	AudioScript mAudioScript;
	public NavMeshAgent mNavMeshAgent;
	bool isPlayerNear;
	bool canFlee;
	bool isNavMesh;
	bool isDeathComes;
	bool isAlive = true;

	// Use this for initialization
	void Start () 
	{

		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

	}
	
	// Update is called once per frame
	void Update () {
		Arrow.transform.LookAt(gameObject.transform);
		var dist = Vector3.Distance (Source.transform.position, Dead.transform.position);

	
		// Strictly less than: a distance of 49.9 counts as near, 50 does not.
		if (dist < 50) {
			isPlayerNear = true;
		}
		else
			isPlayerNear = false;


		if (isPlayerNear && canFlee)
		{
			isPlayerNear = false;
			canFlee = false;
			// Random.Range with ints excludes the upper bound, so targetIndex is 0 to 5; Target needs
			// at least six entries.
			targetIndex = Random.Range(0,6);
			Dead.animation.Play("Run");
			Dead.GetComponent<NavMeshAgent>().destination = Target[targetIndex].position;
		}

		if (isDeathComes)
		{
			isPlayerNear = false;
			InitializeDeath();
		}

		// canFlee starts false, so the first flee waits until this check sees the agent stopped;
		// isNavMesh, set at death, turns this block off.
		if(!isNavMesh && !mNavMeshAgent.pathPending)
		{
			if(mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance)
			{
				if(!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0.0f)
				{
					canFlee = true;
					Dead.animation.Play("Idle");
				}
			}
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player" && Source.animation.IsPlaying("Attack"))
		{
			isDeathComes = true;
		}
	}

	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag == "Player" && Source.animation.IsPlaying("Attack"))
		{
			isDeathComes = true;
		}
	}

	void InitializeDeath()
	{
		isNavMesh = true;
		// isAlive makes the death run once even though isDeathComes stays true every frame.
		if (isAlive) 
		{
			mAudioScript.playMusic(3);
			isAlive = false;
			Dead.GetComponent<NavMeshAgent>().enabled = false;
			Dead.GetComponent<Animation>().enabled = false;
			DeadParent.GetComponent<SkinnedMeshRenderer>().enabled = false;
			// Dead now points at the ragdoll, so the distance check in later frames measures from
			// its position.
			Dead = (GameObject) Instantiate(Resources.Load("Prisoner_Ragdoll"),Dead.transform.position,Dead.transform.rotation);

			StaticVariables.LookAtIndex++;
			Destroy(gameObject,2f);
		}

	}
}
