/*
 * Global sound-effect player. Each public method plays one assigned clip on the shared audioSource
 * through PlayOneShot, so effects layer over one another instead of cutting each other off. Some
 * clips pass a volume scale below the default 1. The source and clips are serialized fields
 * assigned on the object. Awake stores the instance in a static field exposed as Instance, so
 * callers need no reference. The last object to wake replaces any earlier one, and Instance stays
 * null until one has woken.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public AudioSource audioSource;

    public AudioClip battleEndSound;
    public AudioClip battleStartSound;
    public AudioClip battleStepSound;
    public AudioClip buttonClickSound;
    public AudioClip buttonCloseSound;
    public AudioClip bugSongSound;
    public AudioClip favoriteSound;
    public AudioClip dislikeSound;
    
    public AudioClip flyCoinSound;
    public AudioClip flyEnergySound;
    public AudioClip flyHpSound;
    public AudioClip flyStarSound;
    
    public AudioClip openBoxSound;
    public AudioClip popupSound;
    public AudioClip resultNumberSound;
    public AudioClip resultStarSound;
    public AudioClip revivalCountSound;
    public AudioClip startCountSound;
    public AudioClip swicthSpeedSound;
    public AudioClip swicthTabSound;
    public AudioClip toastSound;
    public AudioClip unlockSongSound;
    public AudioClip unlockStarSound;

    /// <summary>
    /// Set only in Awake and never cleared here.
    /// </summary>
    static SoundPlayer _instance;

    void Awake()
    {
        _instance = this;
    }

    public static SoundPlayer Instance => _instance;

    public void BattleEnd()
    {
        audioSource.PlayOneShot(battleEndSound);
    }

    public void BattleStart()
    {
        audioSource.PlayOneShot(battleStartSound);
    }
    public void BattleStep()
    {
        // A 0.3 volume scale keeps the step sound well under the full-volume clips.
        audioSource.PlayOneShot(battleStepSound, 0.3f);
    }
    
    public void ButtonClick()
    {
        audioSource.PlayOneShot(buttonClickSound);
    }
    public void ButtonClose()
    {
        // Plays at 0.3 scale, while ButtonClick plays at full volume.
        audioSource.PlayOneShot(buttonCloseSound, 0.3f);
    }
    public void BuySong()
    {
        // Plays the clip in the field bugSongSound.
        audioSource.PlayOneShot(bugSongSound);
    }
    public void Favorite()
    {
        audioSource.PlayOneShot(favoriteSound, 0.3f);
    }
    /// <summary>
    /// Plays at half volume, compared with 0.3 for Favorite.
    /// </summary>
    public void Dislike()
    {
        audioSource.PlayOneShot(dislikeSound, 0.5f);
    }
    
    public void FlyCoin()
    {
        audioSource.PlayOneShot(flyCoinSound);
    }
    public void FlyEnergy()
    {
        audioSource.PlayOneShot(flyEnergySound);
    }
    public void FlyHp()
    {
        audioSource.PlayOneShot(flyHpSound);
    }
    public void FlyStar()
    {
        audioSource.PlayOneShot(flyStarSound);
    }
    
    public void OpenBox()
    {
        audioSource.PlayOneShot(openBoxSound);
    }
    public void PopupPanel()
    {   
        // Popups play at a 0.5 scale.
        audioSource.PlayOneShot(popupSound, 0.5f);
    }
    public void ResultNumber()
    {
        audioSource.PlayOneShot(resultNumberSound);
    }
    public void ResultStar()
    {
        audioSource.PlayOneShot(resultStarSound);
    }
    public void RevivalCount()
    {
        audioSource.PlayOneShot(revivalCountSound);
    }
    public void StartCount()
    {
        // The countdown plays at 0.6 scale, louder than most reduced clips but below full volume.
        audioSource.PlayOneShot(startCountSound, 0.6f);
    }
    public void SwitchSpeed()
    {
        // Plays at 0.3 scale, while SwitchTab uses full volume.
        audioSource.PlayOneShot(swicthSpeedSound, 0.3f);
    }
    public void SwitchTab()
    {
        audioSource.PlayOneShot(swicthTabSound);
    }
    public void Toast()
    {
        audioSource.PlayOneShot(toastSound);
    }
    public void UnlockSong()
    {
        audioSource.PlayOneShot(unlockSongSound);
    }
    public void UnlockStar()
    {
        audioSource.PlayOneShot(unlockStarSound);
    }
}
