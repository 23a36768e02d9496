/*
 * Plays MusicTrack, looping it when no LoopTrack is set; otherwise plays it once, then switches to
 * LoopTrack and loops that.
 */
using UnityEngine;

public class MusicController : MonoBehaviour 
{
	public AudioSource MusicSource;
	
	public AudioClip MusicTrack;
	
	public AudioClip LoopTrack;
	
	private bool useLooping;
	
	private bool isIntro = true;
	
	private void Start ()
	{
		useLooping = LoopTrack != null;
		
		MusicSource.loop = !useLooping;
		
		MusicSource.volume = AudioConfig.MusicVolume;
		
		MusicSource.clip = MusicTrack;
		
		MusicSource.Play ();
	}
	
	private void Update ()
	{
		// The intro is not looped, so isPlaying turns false once it ends; clearing isIntro makes
		// the switch run only once.
		if (useLooping && isIntro && !MusicSource.isPlaying)
		{
			MusicSource.clip = LoopTrack;
		
			isIntro = false;
		
			MusicSource.Play ();
			
			MusicSource.loop = true;
		}
	}
}
