/*
 * Plays one-shot UI sounds: each public method adds a fresh AudioSource to this object, sets its
 * volume from StateMachine's sfxVolume, plays one clip and destroys that source once the clip's
 * length has passed. Because each sound gets its own source, overlapping sounds do not cut each
 * other off. Other code reaches it through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISfxManager : MonoBehaviour
{
    [Header("Sound References")] 
    [SerializeField] AudioClip buttonClick;
    [SerializeField] AudioClip starPickup;
    [SerializeField] AudioClip popup;
    [SerializeField] AudioClip victory;
    [SerializeField] AudioClip defeat;
    [SerializeField] AudioClip progressionDeleted;

    public static UISfxManager instance;
    /// <summary>
    /// instance is only set once this component's Start has run, so calls made earlier find it
    /// unassigned.
    /// </summary>
    private void Start()
    {
        instance = this;
    }

    public void OnVictorySfx()
    {
        // Volume is read at play time, so a changed sfxVolume affects later sounds but not one
        // already playing.
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = StateMachine.Instance.sfxVolume;
        audioSource.clip = victory;
        audioSource.Play();
        // Destroy is delayed by the clip length so the source is removed only after playback ends.
        Destroy(audioSource, audioSource.clip.length);
    }
    
    public void OnDefeatSfx()
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = StateMachine.Instance.sfxVolume;
        audioSource.clip = defeat;
        audioSource.Play();
        Destroy(audioSource, audioSource.clip.length);
    }
    
    public void OnProgressionDeletedSfx()
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = StateMachine.Instance.sfxVolume;
        audioSource.clip = progressionDeleted;
        audioSource.Play();
        Destroy(audioSource, audioSource.clip.length);
    }
    
    public void OnShowPopupSfx()
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = StateMachine.Instance.sfxVolume;
        audioSource.clip = popup;
        audioSource.Play();
        Destroy(audioSource, audioSource.clip.length);
    }
    
    public void OnStarPickupSfx()
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = StateMachine.Instance.sfxVolume;
        audioSource.clip = starPickup;
        audioSource.Play();
        Destroy(audioSource, audioSource.clip.length);
    }

    public void OnButtonClickSfx()
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = StateMachine.Instance.sfxVolume;
        audioSource.clip = buttonClick;
        audioSource.Play();
        Destroy(audioSource, audioSource.clip.length);
    }
}
