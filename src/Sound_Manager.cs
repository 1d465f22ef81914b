using UnityEngine;
using Enum;

/// ***********************************************
///
/// FILE NAME   : Sound_Manager.cs
///
/// <summary>
/// Plays the game's sounds from Resources/Sound
/// </summary>
///
/// ************************************************
public class Sound_Manager : MonoBehaviour
{
    /// <summary> Sound_Manager class instance </summary>
    public static Sound_Manager instance;
    public AudioSource m_AudioSource;

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Request Play Sound
    /// </summary>
    public void Req_Play_Sound( SOUND eSound )
    {
        m_AudioSource.clip = Resources.Load<AudioClip>( "Sound/" + eSound );
        m_AudioSource.Play();
    }
}
