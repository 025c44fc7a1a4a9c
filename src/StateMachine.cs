/*
 * Singleton that switches screens. SetState changes the music when entering or leaving GAME and
 * activates only the Process objects whose state matches the new one. Awake applies the starting
 * state set in the inspector. Volume settings are divided by ten before use.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateMachine : MonoBehaviour
{
    public enum STATE
    {
        INIT,
        MENU,
        PLAY_MENU,
        LVL_SELECTION,
        GAME,
        SETTINGS,
        CREDITS,
        COLLECTION,
        COUNT,
        INVALID
    }

    [SerializeField] STATE currentState;

    [Header("Debug")]
    public bool debugMode;
    private AudioSource musicPlayer;
    [Header("Musique Reference")]
    [SerializeField] AudioClip normalMusic;
    [SerializeField] AudioClip gameMusic;

    public List<Process> processList;

    public static StateMachine Instance;
    public float sfxVolume;

    public void SetState(STATE newState)
    {
        if(newState == STATE.GAME)
        {
            musicPlayer.clip = gameMusic;
            musicPlayer.Play();
        }
        // currentState still holds the previous state here, so normal music restarts only when
        // leaving GAME.
        if(currentState == STATE.GAME && newState != STATE.GAME)
        {
            musicPlayer.clip = normalMusic;
            musicPlayer.Play();
        }
        currentState = newState;
        foreach(Process p in processList)
        {
           p.gameObject.SetActive(p.state == currentState);
        }
    }

    private void Awake()
    {
        Instance = this;
        musicPlayer = GetComponent<AudioSource>();
        // musicPlayer must be fetched before this call, because SetState may play music.
        SetState(currentState);
    }

    void Update()
    {
        
    }

    public void SetMusicVolume(float volume)
    {
        // For example, a value of 7 sets the volume to 0.7.
        musicPlayer.volume = volume/10;
    }
    public void SetSFXVolume(float volume)
    {
        sfxVolume = volume/10;
    }
}
