/*
 * Drives the player's attack from a touch button or the space key: it swaps to a side camera,
 * plays the attack animation and sound, then restores cameras and controls after the animation's
 * length. What happens depends on StaticVariables.levelId. Levels 1, 2, 4 and 7 to 10 simply
 * attack and return to idle. Levels 3, 5 and 6 also freeze a target's NavMeshAgent, swap a hidden
 * model for a shown one, and start a four-second countdown to level completion. NormalPosition
 * starts on every press and LevelEnd only on levels 3, 5 and 6, and the two run side by side.
 */
using UnityEngine;
using System.Collections;

public class AttackButtonScript : MonoBehaviour {

    public GameObject AttackButton;
    public GameObject SideCamera;
    public GameObject MainCamera;    
    public GameObject Player;
    public GameObject Button;    
    public GameObject Thief;
    public GameObject CriminalToShow;
    public GameObject CriminalTohide;
    public GameObject KillerToHide;
    public GameObject KillerToShow;
    public GameObject ThiefT0Show;
    public GameObject ThiefToHide;
    AudioScript mAudioScript;
    /// <summary>
    /// Set only in NormalPosition once the level-3 attack animation has finished; after that the
    /// level-3 branches in both methods are skipped.
    /// </summary>
    public bool IsThiefCatched;
    public Camera cam;
    void Start() {
        IsThiefCatched = false;
        // Needs a GameObject named HudCamera with an AudioScript at Start; every later playMusic
        // call goes through this cached reference.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        AttackButton.GetComponent<DialogButton>().TouchUp_Click_Event += AttackButtonClickListener;
    }

    public void CallAtEachAttack()
    {
        // The same level list is checked again in NormalPosition, so a level added here must be
        // added there too or its cameras and Button are never restored.
        if (StaticVariables.levelId == 1 || StaticVariables.levelId == 2 || StaticVariables.levelId == 4 || StaticVariables.levelId == 7 || StaticVariables.levelId == 8 || StaticVariables.levelId == 9 || StaticVariables.levelId == 10)
        {
            MainCamera.SetActive(false);
            SideCamera.SetActive(true);   
            Button.SetActive(false);     
            Player.animation.Play("Attack");
            // Code 12 maps to AudioScript's AttackSource and is skipped while that source is
            // already playing.
            mAudioScript.playMusic(12);     
        }
    }

    /// <summary>
    /// Same effects as CallAtEachAttack but with no level check; the level 3, 5 and 6 branches call
    /// it.
    /// </summary>
    public void SpecificAttackLevels()
    {
        MainCamera.SetActive(false);
        SideCamera.SetActive(true);   
        Button.SetActive(false);
        Player.animation.Play("Attack");
        mAudioScript.playMusic(12);
    }

    /// <summary>
    /// The sender argument is never read, so the space-key path can pass any object.
    /// </summary>
    void AttackButtonClickListener(GameObject sender)
    {
        CallAtEachAttack(); 

        if (StaticVariables.levelId == 3 && !IsThiefCatched) 
        {
            SpecificAttackLevels();            
            // Disabling the agent stops the thief's path-following, so it stays where it was
            // caught.
            Thief.GetComponent<NavMeshAgent>().enabled = false;
            StaticVariables.ReamaingDistance = false;
            GameManager.Instance.Civilians.SetActive(false);
            GameManager.Instance.AniArrow.SetActive(false);
            ThiefT0Show.SetActive(true);
            ThiefToHide.SetActive(false);
            Thief.GetComponent<NavMeshAgent>().enabled = false;
            StartCoroutine(LevelEnd()); 
        }
        if (StaticVariables.levelId == 5 )
        {
            SpecificAttackLevels();          
            StaticVariables.ReamaingDistance = false;
            // FindWithTag returns null when no active object has the tag, and this line then
            // throws; an active "criminal" must exist when level 5 is attacked.
            GameObject.FindWithTag("criminal").GetComponent<NavMeshAgent>().enabled = false;
            CriminalToShow.SetActive(true);
            CriminalTohide.SetActive(false);
            StartCoroutine(LevelEnd()); 
        }
        if (StaticVariables.levelId == 6)
        {
            SpecificAttackLevels();
            StaticVariables.ReamaingDistance = false;
            GameObject.FindWithTag("killer").GetComponent<NavMeshAgent>().enabled = false;
            KillerToShow.SetActive(true);
            KillerToHide.SetActive(false);
            StartCoroutine(LevelEnd());
        }
        StartCoroutine(NormalPosition());
  }
    /// <summary>
    /// Waits a fixed four seconds regardless of animation length, then hides the attack button and
    /// hands off to GameManager to finish the level.
    /// </summary>
    IEnumerator LevelEnd()
    {
        yield return new WaitForSeconds(4f);
        GameManager.Instance.AttackButton.SetActive(false);
        GameManager.Instance.LevelCompleteCouroutine();
    }
    IEnumerator NormalPosition()
    {
        // Waiting the clip's length keeps the side camera up for exactly one attack swing.
        yield return new WaitForSeconds(Player.animation["Attack"].length);        
        if (StaticVariables.levelId == 3 && !IsThiefCatched )                     
        {
            GameManager.Instance.buttons.SetActive(false);
            MainCamera.SetActive(true); 
            IsThiefCatched = true;         
            cam.GetComponent<SmoothFollowCS>().enabled = false;
            cam.GetComponent<CameraRotation>().enabled = true;
            GameManager.Instance.Lady.SetActive(true);
            // Places the Lady three units along x and z from the player; a player at (10, 0, 5)
            // puts her at (13, 0, 8).
            GameManager.Instance.Lady.transform.position = new Vector3(Player.transform.position.x+3,Player.transform.position.y,Player.transform.position.z+3);
            StaticVariables.ReamaingDistance = false;
            Player.animation.Play("Fight Idle");
        }
        if (StaticVariables.levelId == 5 )
        {
            GameManager.Instance.buttons.SetActive(false);
            MainCamera.SetActive(true);    
            // Follow is switched off and CameraRotation on, so the main camera orbits instead of
            // tracking; level 6 below turns follow off without enabling rotation.
            cam.GetComponent<SmoothFollowCS>().enabled = false;
            cam.GetComponent<CameraRotation>().enabled = true;
            Player.animation.Play("Fight Idle"); 
        }
        if (StaticVariables.levelId == 6)
        {
            GameManager.Instance.buttons.SetActive(false);
            MainCamera.SetActive(true);
            cam.GetComponent<SmoothFollowCS>().enabled = false;
            Player.animation.Play("Fight Idle");
        }
        if (StaticVariables.levelId == 1 || StaticVariables.levelId == 2 || StaticVariables.levelId == 4 || StaticVariables.levelId == 7 || StaticVariables.levelId == 8 || StaticVariables.levelId == 9 || StaticVariables.levelId == 10)
        {
            Player.animation.Play("Idle");
            MainCamera.SetActive(true);
            SideCamera.SetActive(false);
            Button.SetActive(true);
        }
    }
    void Update() {
        if (Input.GetKeyDown("space"))
        {
            // The space key takes the same path as tapping the button.
            AttackButtonClickListener(AttackButton);
        }
    }

}
