using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public GameObject LoadingScreen;
    // Start is called before the first frame update
    void Start()
    {
        // Hides the loading screen five seconds after start. The coroutine is started by name, so
        // renaming waitSeccond breaks this.
        StartCoroutine("waitSeccond");
    }
    IEnumerator waitSeccond(){
        yield return new WaitForSeconds(5f);
        LoadingScreen.SetActive(false); 
    }
}
