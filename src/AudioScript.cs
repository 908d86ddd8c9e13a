/*
 * Owns the sound effects and background music. Awake adds one AudioSource per clip to this
 * GameObject, each with its own loop flag and volume, and other scripts then trigger sounds by
 * integer codes passed to playMusic. StaticVariables.soundsEnabled gates the playback in playMusic
 * and playButtonClickSound. When it is off, the only code with any effect is -2, which stops the
 * music. Because the sources are made in Awake, they already exist when other scripts cache this
 * component in their Start.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

    public AudioClip ElementGetClip;
    public AudioClip AttackClip;
    public AudioClip bgMusic;
    public AudioClip RoarClip;
    public AudioClip ShortAttackClip;
    public AudioClip DeerDeathClip;
    public AudioClip AnimalAttackClip;
    public AudioClip eatingClip;
    public AudioClip buttonClick;
    public AudioClip trotClip;
    public AudioClip walkClip;
    public AudioClip runClip;
    public AudioClip singleWheenClip;
    public AudioClip crashClip;
   
    private AudioSource ElementGetSource;
    private AudioSource AttackSource;
    private AudioSource bgMusicAudioSource;
    private AudioSource RoarSource;
    private AudioSource ShortAttackSource;
    private AudioSource DeerDeathSource;
    private AudioSource AnimalAttackSource;
    private AudioSource eatingSource;
    private AudioSource buttonClickSource;
    private AudioSource trotClipSource;
    private AudioSource walkSource;
    private AudioSource runSource;
    private AudioSource crashSource;
    private AudioSource singleWheenSource;    
    void Start() {        

    }
    /// <summary>
    /// Each call adds a new component, so calling it again for the same clip stacks extra sources
    /// rather than reusing one.
    /// </summary>
    private AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)  
    {
        AudioSource newAudioSource = gameObject.AddComponent<AudioSource>();
        newAudioSource.clip = clip;
        newAudioSource.loop = loop;
        newAudioSource.playOnAwake = playAwake;
        newAudioSource.volume = vol;
        return newAudioSource;
    }
    void Awake()
    {      
            // Only the background source loops; the trot, walk and run sources are set to 0.1, a
            // tenth of the full effect volume.
            bgMusicAudioSource = getAudioSource(bgMusic, true, true,0.5f);
            RoarSource = getAudioSource(RoarClip, false, false,1f);
            ShortAttackSource = getAudioSource(ShortAttackClip, false, false, 1f);
            DeerDeathSource = getAudioSource(DeerDeathClip, false, false, 1f);
            AnimalAttackSource = getAudioSource(AnimalAttackClip, false, false, 1f);
            eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
            trotClipSource = getAudioSource(trotClip, false, false, 0.1f);
            walkSource = getAudioSource(walkClip, false, false, 0.1f);
            crashSource = getAudioSource(crashClip, false, false, 1f);
            runSource = getAudioSource(runClip, false, false, 0.1f);
            singleWheenSource = getAudioSource(singleWheenClip, false, false, 0.5f);
            ElementGetSource = getAudioSource(ElementGetClip, false, false, 1f);
            AttackSource = getAudioSource(AttackClip, false, false, 1f);
            buttonClickSource = getAudioSource(buttonClick, false, false, 1f);
    }

    /// <summary>
    /// Codes map to clips: -1 music, 0 roar, 1 short attack, 2 eating, 3 deer death, 4 animal
    /// attack, 5 trot, 6 walk, 7 run, 8 single wheen, 9 crash, 11 element get, 12 attack; any other
    /// code, including 10, does nothing.
    /// </summary>
    public void playMusic(int clipCode) {
      if(StaticVariables.soundsEnabled)
      {     
        // Most branches skip a source that is already playing, so calls repeated every frame do
        // not restart the clip; codes 2, 8 and -1 call Play unconditionally and restart it from
        // the beginning.
        if(clipCode==0 && !RoarSource.isPlaying )
        {            
             RoarSource.Play();
        }
        else if(clipCode == 1 && !ShortAttackSource.isPlaying)
        {
            ShortAttackSource.Play();
        }
        else if (clipCode == 3 && !DeerDeathSource.isPlaying)
        {
            DeerDeathSource.Play();
        }  
        else if(clipCode == 4 && !AnimalAttackSource.isPlaying )
        {
            AnimalAttackSource.Play();
        }
        else if(clipCode == 2)
        {
            eatingSource.Play();
        }
        else if (clipCode == -1)
        {
            bgMusicAudioSource.Play();
        }
        else if (clipCode == 5)
        {
            // Footstep codes 5 to 7 are also silenced while the horse is jumping, rearing or in
            // its stand animation; for example, code 6 during a jump plays nothing even if
            // walkSource is idle.
            if(!trotClipSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
                trotClipSource.Play();            
        }
        else if (clipCode == 6)
        {
            if (!walkSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
            {
                walkSource.Play();
            }
        }
        else if (clipCode == 7)
        {
            if (!runSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
                runSource.Play();
        }
        else if (clipCode == 8)
        {
            singleWheenSource.Play();
        }
        else if (clipCode == 9 && !crashSource.isPlaying)
        {
            crashSource.Play();
        }
        else if (clipCode == 11 && !ElementGetSource.isPlaying)
        {
            ElementGetSource.Play();
        }
        else if (clipCode == 12 && !AttackSource.isPlaying)
        {
            AttackSource.Play();
        }
      }
      else
      {
        // Stopping the music is reachable only with sounds disabled; with them enabled, -2 matches
        // no branch.
        if(clipCode == -2)
        {
            bgMusicAudioSource.Stop();
        }
    }
    }
    public void playButtonClickSound()
    {
        if(StaticVariables.soundsEnabled)
        buttonClickSource.Play();
    }
    public void stopWalkingSound()
    {
        // Not gated by soundsEnabled, so it can still silence walking after sounds are turned off.
        walkSource.Stop();
    }
}
