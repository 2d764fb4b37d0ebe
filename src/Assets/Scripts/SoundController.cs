/*
 * Plays named sound clips from Resources through one shared AudioSource. The static strings are
 * the resource names; several entries share the same clip name.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	/// <summary>
	/// Created on the first playSound on a new GameObject, then reused for all later sounds.
	/// </summary>
	public static AudioSource audioSource;
	
	public static string ogienZPieca = "ogień";
    public static string kucie = "kucie"; 
    public static string ostrzenie = "ostrzenie";
    public static string ruch = "finish-move";
    public static string wpadajacaGlowa = "start-move";
    public static string bladZleWkladam = "niak";
    public static string dobrzeWkladam = "hai";
    public static string wyjmuje = "hai";
    public static string tuptaNinja = "start-move";
    public static string ginieNinja = "krzyk";
	public static string muzyczkaWolna = "music";
	public static string muzyczkaSzybsza = "music";

    public static void playSound(string soundName)
    {
		Debug.Log ("SoundController playSound " + soundName);
		
		if( audioSource == null )
		{
			audioSource = new GameObject().AddComponent<AudioSource>();
		}

		// The clip is loaded by name on each call; PlayOneShot lets overlapping sounds play
		// together on the one source.
		AudioClip clip = Resources.Load (soundName) as AudioClip;
		audioSource.PlayOneShot(clip);
    }

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
