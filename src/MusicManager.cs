using UnityEngine;

public class MusicManager : MonoBehaviour {

    public static AudioSource audio;
    public AudioSource saudio;
    private static bool AudioBegin = false;



    // Use this for initialization
    void Start () {

	}

    /// <summary>
    /// Only the first instance takes the static source, starts the music and survives scene loads.
    /// </summary>
    private void Awake() //Wird genutzt um durch DontDestroyOnLoad die Audiomusik im gesamten Spiel beizubehalten
    {

        if (!AudioBegin)
        {
            audio = saudio;

            StartMusic();
            DontDestroyOnLoad(gameObject);//Bewahrt die Musik zwischen den Szenen ( auf seine Commands nicht isoliert überprüfen)
            AudioBegin = true;

        }
    }

    // Update is called once per frame
    void Update () {
		
	}

    public static void StartMusic()
    {
        audio.Play();
    }

    public static void StopMusic()
    {
        audio.Stop();
    }
}
