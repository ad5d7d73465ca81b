using UnityEngine;

public class PlayMusic : MonoBehaviour {

    private AudioSource source;

	// Use this for initialization
	void Start () {
        source = gameObject.GetComponent<AudioSource>();
        // Volume is reapplied every frame so changes to the static setting take effect
        // immediately.
        source.volume = GameController.musicVolume;
        source.Play();
	}
	
	// Update is called once per frame
	void Update () {
        source.volume = GameController.musicVolume;

        // M stops the track for good in this scene; nothing restarts it.
        if (Input.GetKeyDown(KeyCode.M)) {
            source.Stop();
        }

	}
}
