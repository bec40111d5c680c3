/*
 * Plays clips by name through two sources: sound effects as one-shots on one source, background
 * music looping on the other. The preferences are read on every call, so a changed setting applies
 * to the next sound. toggleBgMusic brings the music source in line with the music preference.
 */
using UnityEngine;

/// <summary>
/// Plays the named clips: sounds while "IsSoundEnable" is 1, looping music while "IsMusicEnable" is 1.
/// </summary>
public class PlayAudioSounds : MonoBehaviour
{
	public AudioClip[] mArrClips;
	public AudioSource mSoundSource;
	public AudioSource mMusicSource;
	
	private static PlayAudioSounds mInstance = null;
	public static PlayAudioSounds Instance
	{
		get { return mInstance; }
	}
	
	void Start ()
	{
		mInstance = this;
	}
	
	#region Play Methods
	public void playSound (string pName)
	{
		AudioClip lClip = getClip(pName);
		// PlayerPrefs.GetInt returns 0 for a missing key, so sound stays off until the key is set
		// to 1.
		if(PlayerPrefs.GetInt("IsSoundEnable") == 1 && lClip != null)
		{
			mSoundSource.PlayOneShot(lClip);
		}
	}
	
	public void playBgMusic (string pName)
	{
		// The clip is set even while music is off, so toggleBgMusic can start it later.
		mMusicSource.clip = getClip(pName);
		mMusicSource.loop = true;
		if(PlayerPrefs.GetInt("IsMusicEnable") == 1)
		{
			mMusicSource.Play();
		}
	}
	
	public void toggleBgMusic ()
	{
		if(PlayerPrefs.GetInt("IsMusicEnable") != 1)
		{
			mMusicSource.Stop();
		}
		else if(!mMusicSource.isPlaying)
		{
			mMusicSource.Play();
		}
	}
	
	private AudioClip getClip (string pName)
	{
		// A linear search that returns the first clip with that name, or null when no clip has it.
		foreach(AudioClip lClip in mArrClips)
		{
			if(lClip != null && lClip.name == pName)
			{
				return lClip;
			}
		}
		return null;
	}
	#endregion
}
