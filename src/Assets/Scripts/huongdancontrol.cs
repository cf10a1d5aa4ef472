/*
 * Drives a step-by-step guide by toggling arrays of GameObjects on and off. Button handlers either
 * show and hide objects directly or raise the counters indexhd and indexyes. While a counter holds
 * one of the checked values, Update reapplies the matching visibility every frame. The whole
 * object is destroyed once anmmm becomes active.
 */
using UnityEngine;

public class huongdancontrol : MonoBehaviour
{
    public GameObject vongx, anmmm;
    public float indexyes;
    [SerializeField] GameObject[] update, vang;
    public GameObject palchan;
    public GameObject hdmain;
    public float indexhd;
    [SerializeField] GameObject[] hdpal;
    void Start()
    {
        hdpal[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Destroy takes effect at the end of the frame, so the checks below still run once more
        // after this.
        if (anmmm.activeSelf)
        {
            vang[16].SetActive(false);
            Destroy(gameObject);

        }
        if(indexyes==3)
        {
            update[1].SetActive(true);
            vang[3].SetActive(false);
            vang[4].SetActive(true);
        }
        if(indexyes==7)
        {
            update[2].SetActive(true);
            vang[6].SetActive(false);
            vang[7].SetActive(true);
        }
        if(indexyes==11)
        {
            vang[9].SetActive(false);
            vang[11].SetActive(true);
            update[3].SetActive(true);
            vongx.SetActive(true);
        }
        if(indexhd==1)
        {
            vang[10].SetActive(true);
            hdpal[0].SetActive(false);
            hdpal[1].SetActive(true);
        }
        // Because of the else, vang[11] stays visible only while indexhd is 2 or indexyes is 11;
        // in every other frame it is hidden.
        if(indexhd==2)
        {
            vang[10].SetActive(false); 
            vang[11].SetActive(true);
            hdpal[1].SetActive(false);
            hdpal[2].SetActive(true);
        }
        else if(indexyes!=11)
        {
            vang[11].SetActive(false);
        }
        if(indexhd==3)
        {
            palchan.SetActive(false);
            vang[0].SetActive(true);
            hdpal[2].SetActive(false);
            hdpal[3].SetActive(true);


        }
    }
    public void next()
    {
        // Counts guide panels; advancing from 7 to 8 wraps it back to 0 and hides hdmain.
        indexhd++;
        if(indexhd==8)
        {
            indexhd = 0;
            hdmain.SetActive(false);
        }
    }
    public void vaoshop()
    {
        // Resetting to 0 stops the step-3 block in Update from showing hdpal[3] and vang[0] again
        // on later frames.
        indexhd = 0;
        update[0].SetActive(true);
        hdpal[3].SetActive(false);
        vang[1].SetActive(true);
        vang[0].SetActive(false);
    }
    public void skill1()
    {
        update[0].SetActive(false);
        vang[1].SetActive(false);
        vang[2].SetActive(true);
    }
    public void buy1()
    {
        vang[2].SetActive(false);
        vang[3].SetActive(true);
    }
    public void yes1()
    {
        // Only Update acts on this counter, and only at 3, 7 and 11; skill2 and skill3 raise it
        // too.
        indexyes++;
    }
    public void skill2()
    {
        indexyes++;
        update[1].SetActive(false);
        vang[4].SetActive(false);
        vang[5].SetActive(true);
    }
    public void buy2()
    {
        vang[5].SetActive(false);
        vang[6].SetActive(true);
    }
    public void yes2()
    {
        indexyes++;
    }
    public void skill3()
    {
        indexyes++;
        update[2].SetActive(false);
        vang[7].SetActive(false);
        vang[8].SetActive(true);
    }
    public void buy3()
    {
        vang[8].SetActive(false);
        vang[9].SetActive(true);
    }
    public void yes3()
    {
        indexyes++;
    }
    public void xX()
    {
        // Zeroing both counters stops every threshold block in Update, so the objects hidden here
        // are not shown again by it.
        indexyes = 0;
        indexhd = 0;
         vang[11].SetActive(false);
        update[3].SetActive(false);
        vongx.SetActive(false);
        vang[13].SetActive(true);
        update[4].SetActive(true);
        hdpal[7].SetActive(true);


    }
    public void nextteindo()
    {

        hdpal[7].SetActive(false);
        vang[13].SetActive(false);
        update[4].SetActive(false);
        vang[14].SetActive(true);
        update[5].SetActive(true);
    }
    public void skillclick()
    {
        vang[14].SetActive(false);
        update[5].SetActive(false);
        vang[16].SetActive(true);

    }
}
