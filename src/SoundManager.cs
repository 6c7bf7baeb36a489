using UnityEngine;

public class SoundManager : MonoBehaviour
{
    // Start is called before the first frame update
    public static AudioSource myadio;
    public static AudioClip backmusic;
    void Start()
    {
        myadio = GetComponent<AudioSource>();
        // Loaded from a Resources folder by this file name.
        backmusic = Resources.Load<AudioClip>("backgroudsound");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public static void Playbackgroud( )
    {
        // PlayOneShot does not loop, so the track plays once per call.
        myadio.PlayOneShot(backmusic);
    }


}
