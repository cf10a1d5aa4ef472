using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class textwriting : MonoBehaviour
{
    public string fulltext;
    private string currentText = "";
    public float delay;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Showtext());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Showtext()
    {
        // The loop runs up to Length inclusive, so "abc" gives four steps: "", "a", "ab", "abc".
        for(int i= 0; i<= fulltext.Length;i++)
        {
            currentText = fulltext.Substring(0, i);
            // Needs a Text component on the same object.
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
        }    

    }
}
