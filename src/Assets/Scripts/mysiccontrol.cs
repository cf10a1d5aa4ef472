/*
 * Switches an AudioSource among four clips. Update picks the clip from index (1 to 4) every frame,
 * and each track change restarts playback after a one-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mysiccontrol : MonoBehaviour
{
    public AudioSource audi;
    private float index;
    [SerializeField] AudioClip[] muscic;
    // Start is called before the first frame update
    void Start()
    {
        index = 1;
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        if(index==1)
        {
            audi.clip = muscic[0];
        }    
        if(index==2)
        {
            audi.clip = muscic[1];

        } 
        if(index==3)
        {
            audi.clip = muscic[2];

        }    
        if(index==4)
        {
            audi.clip = muscic[3];

        }
    }
    public void nextlen()
    {
        // From 4, index becomes 5 here, and the next check wraps it to 1 in the same call.
        if(index<=4)
        {
            index++;
            StartCoroutine(wait());
        }    
        if(index>4)
        {
            index = 1;
            StartCoroutine(wait());

        }    
    }    
    public void nextxuong()
    {
        index--;
        StartCoroutine(wait());

        // Stepping down from 1 reaches 0, which wraps to 4.
        if(index==0)
        {
            index=4;
            StartCoroutine(wait());

        }
    }
    public void tamdung()
    {
        audi.Pause();
    }    
    public void chay()
    {
        audi.Play();
    }    
    IEnumerator wait()
    {
        // The clip that Update sets during this wait is the one that plays.
        yield return new WaitForSeconds(1);
        audi.Play();
    }
}
