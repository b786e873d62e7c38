/*
 * Drives the play menu: switches between the PvP and AI option sets, opens the play page and
 * starts a click match. Both start methods open the match window and set the shared countdown in
 * ScriptClickGa: 30 seconds for PvP, 15 for AI. They also hide the loading window and, one second
 * later, clear calculoKDA.XPtotal through the waitSeccond coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PLAY : MonoBehaviour
{
    public GameObject play;
    public GameObject PVPBtn;
    public GameObject normalGameBtn;
    public GameObject RankedBtn;
    public GameObject StartPlayPVPBtn;
    public GameObject normalgameIABtn;
    public GameObject normalGamemodoIABtn;
    public GameObject EasyBtn;
    public GameObject MediulBtn;
    public GameObject HardBtn;
    public GameObject StartPlayIABtn;
    public GameObject ClickGameWin;
    public GameObject homebutton;
    public GameObject loadingGamewin;
    public GameObject clickswin;


    //onClick
    public void PVP(){
        //active
        normalGameBtn.gameObject.SetActive(true);
        RankedBtn.gameObject.SetActive(true);
        StartPlayPVPBtn.gameObject.SetActive(true);
        //disable
        normalGamemodoIABtn.gameObject.SetActive(false);
        EasyBtn.gameObject.SetActive(false);
        MediulBtn.gameObject.SetActive(false);
        HardBtn.gameObject.SetActive(false);
        StartPlayIABtn.gameObject.SetActive(false);
    }
    public void normalGame(){
    }
    public void Ranked(){
    }

    public void StartPlayPVP(){
        //activeGame
        ClickGameWin.SetActive(true);
        // ScriptClickGa.Update counts this static value down and ends the match once it drops
        // below one second.
        ScriptClickGa.timegameplay = 30f;
        clickswin.gameObject.SetActive(false);

        loadingGamewin.gameObject.SetActive(false);
        // Started by name, so it resolves to the waitSeccond coroutine at the end of this class.
        StartCoroutine("waitSeccond");
    }





//ONCLICKIA
    public void normalgameIA(){
        //disable
        normalGameBtn.gameObject.SetActive(false);
        // Mirror of PVP: hides the PvP mode and start buttons and shows the AI mode, difficulty
        // and start buttons.
        RankedBtn.gameObject.SetActive(false);
        StartPlayPVPBtn.gameObject.SetActive(false);
        //Active
        normalGamemodoIABtn.gameObject.SetActive(true);
        EasyBtn.gameObject.SetActive(true);
        MediulBtn.gameObject.SetActive(true);
        HardBtn.gameObject.SetActive(true);
        StartPlayIABtn.gameObject.SetActive(true);
    }
    public void normalGameIA(){
    }
    public void normalGamemodoIA(){
    }    
    public void normalEasy(){
    }
    public void normalMediul(){
    }
    public void normalHard(){
    }
    public void StartPlayIA(){
        //activeGame
        ClickGameWin.SetActive(true);
        // AI matches get a 15-second countdown instead of the 30 used for PvP.
        ScriptClickGa.timegameplay = 15f;
        clickswin.gameObject.SetActive(false);
        
        loadingGamewin.gameObject.SetActive(false);
        StartCoroutine("waitSeccond");
    }
    public void playpage(){
        play.gameObject.SetActive(true);
        // Sibling order sets UI draw order: siblings later in the list render over earlier ones,
        // so index 2 places the page third.
        play.transform.SetSiblingIndex(2);

        //PVP
        PVPBtn.gameObject.SetActive(true);
        normalgameIABtn.gameObject.SetActive(true);
        //modoIA
        normalGameBtn.gameObject.SetActive(true);
        RankedBtn.gameObject.SetActive(true);
        StartPlayPVPBtn.gameObject.SetActive(true);
        //PVP
        PVPBtn.transform.SetSiblingIndex(2);
        normalGameBtn.transform.SetSiblingIndex(2);
        RankedBtn.transform.SetSiblingIndex(2);
        StartPlayPVPBtn.transform.SetSiblingIndex(2);
    }


    /// <summary>
    /// Waits one second, then resets the XP total shared through calculoKDA.
    /// </summary>
    IEnumerator waitSeccond(){
        yield return new WaitForSeconds(1f);
        calculoKDA.XPtotal = 0;
    }
}
