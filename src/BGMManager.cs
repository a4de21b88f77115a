/*
 * Plays a background music clip picked by index, and exposes the last instance to wake through a
 * static field.
 */
using UnityEngine;

public class BGMManager : MonoBehaviour
{
    public static BGMManager Instance;
    private AudioSource audioSrc;

    [SerializeField] private AudioClip[] BGM;

    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
        PlayBGM(0);
    }

    public void PlayBGM(int id)
    {
        // audioSrc is only set in Start, so calls must come after Start and id must be a valid
        // index into BGM.
        audioSrc.clip = BGM[id];
        audioSrc.Play();
    }
}
