/*
 * Plays a timed splash, then waits for play or quit. After a one-second delay the splash coroutine
 * shows logo and sets the static starton for 3.5 seconds, then hides logo and pal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class introcotrol : MonoBehaviour
{
    public GameObject loa, pal;
    public GameObject logo;
    public static bool starton;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(on());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator on()
    {
        yield return new WaitForSeconds(1f);
        logo.SetActive(true);
        starton = true;

        yield return new WaitForSeconds(3.5f);
        starton = false;

        logo.SetActive(false);
        pal.SetActive(false);

    }
    public void play()
    {
        loa.SetActive(true);
        StartCoroutine(load());
    }
    public void qiut()
    {
        Application.Quit(); 
    }
    IEnumerator load()
    {
        yield return new WaitForSeconds(1f);
        // Loads the scene at build index 1, one second after loa is shown.
        SceneManager.LoadScene(1);
    }
}
