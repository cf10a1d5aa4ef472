using UnityEngine;

/// <summary>
/// Needs an Animator on the same object.
/// </summary>
public class sangon2 : MonoBehaviour
{
    Animator anm;

    // Start is called before the first frame update
    void Start()
    {

        anm = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {

        // Mirrors the static datacontrol.sang into the Animator bool "sang" every frame.
        anm.SetBool("sang", datacontrol.sang);


    }
}
