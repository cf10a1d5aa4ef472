using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Copies the slider's value onto the audio source; AudioSource clamps volume to the range 0 to 1.
/// </summary>
public class VolumeValueChange : MonoBehaviour
{
    public Slider audioSrc;
    private float musicVolume=1f;
    public AudioSource audil;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Volume is read from the slider itself, so both references must be set in the Inspector.
    /// </summary>
    public void SetVolume(float vol)
    {
      
        audil.volume = audioSrc.value;

    }
}
