/*
 * Runs the timed click match and scores it. Each ClickButton press raises two values: click, a
 * decaying meter drawn as a fill bar and as one of five bar objects, and ClickPoint, the match's
 * click count. Update counts down the static timegameplay that PLAY sets. Below one second, Update
 * shows the end overlay and starts EndTime. After three seconds, EndTime hides the match window
 * and writes deaths, assists, kd and XP into the calculoKDA and MenuClient statics. It then picks
 * victory or defeat with a random roll, adds ip and resets both counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScriptClickGa : MonoBehaviour
{
    public float click;
    /// <summary>
    /// Full scale of the fill bar: a click value of 15 fills it halfway.
    /// </summary>
    private float clickMax = 30f;
    private int ClickPoint = 0;
    public Image ClickBar;
    public Text clickcount;
    public Text TimeGamePlayTxt;
    /// <summary>
    /// Shared with PLAY, which sets 30 or 15 seconds before each match.
    /// </summary>
    public static float timegameplay = 3f;
    public float timer;

    public GameObject GameWIndows;
    public GameObject resultWin;
    public GameObject loadingGame;
    public GameObject clicks;
    /// <summary>
    /// Copy of ClickPoint written in Update so calculoKDA can show the click count without a
    /// reference.
    /// </summary>
    public static int ClickPointStatic = 0;

    //CLickPoinApper
    public GameObject clickpoin;
    public Transform location;

    //BAR
    public GameObject Bar1;
    public GameObject Bar2;
    public GameObject Bar3;
    public GameObject Bar4;
    public GameObject Bar5;

    //after
    int kdaresult;
    public Text kdprofileration;
    public Text levelxptext;

    //vicrotory
    public GameObject vitoria;
    public GameObject derrota;

    //KDAPArtida
    public Text KDApartida;
    int deathsave;
    int assistsave;

    void Start(){
        // Start hides the end overlay and the loading screen and shows only the lowest bar.
        clicks.gameObject.SetActive(false);
        loadingGame.gameObject.SetActive(false);
        //Active
        Bar1.gameObject.SetActive(true);
        Bar2.gameObject.SetActive(false);
        Bar3.gameObject.SetActive(false);
        Bar4.gameObject.SetActive(false);
        Bar5.gameObject.SetActive(false);
    }
    void Update()
    {   
        ClickPointStatic = ClickPoint;
        TimeGamePlayTxt.text = "Time:"+ timegameplay.ToString();
        // After the fill bar, the checks below pick one bar object in rising order, and each later
        // check overrides the earlier ones. For example, click 17 ends with Bar3. Values above 5
        // and below 10 match no check, so the previously shown bar stays.
        UpdateClickBar();

        //BAr
        if(click <=5){
            //ActiveBAR
            Bar1.gameObject.SetActive(true);
            Bar2.gameObject.SetActive(false);
            Bar3.gameObject.SetActive(false);
            Bar4.gameObject.SetActive(false);
            Bar5.gameObject.SetActive(false);
        }
        if(click >=10){
            //ActiveBAR
            Bar1.gameObject.SetActive(false);
            Bar2.gameObject.SetActive(true);
            Bar3.gameObject.SetActive(false);
            Bar4.gameObject.SetActive(false);
            Bar5.gameObject.SetActive(false);
        }
        if(click >=15){
            //ActiveBAR
            Bar1.gameObject.SetActive(false);
            Bar2.gameObject.SetActive(false);
            Bar3.gameObject.SetActive(true);
            Bar4.gameObject.SetActive(false);
            Bar5.gameObject.SetActive(false);
        }
        if(click >= 20){
            //ActiveBAR
            Bar1.gameObject.SetActive(false);
            Bar2.gameObject.SetActive(false);
            Bar3.gameObject.SetActive(false);
            Bar4.gameObject.SetActive(true);
            Bar5.gameObject.SetActive(false);
        }
        if(click >= 25){
            //ActiveBAR
            Bar1.gameObject.SetActive(false);
            Bar2.gameObject.SetActive(false);
            Bar3.gameObject.SetActive(false);
            Bar4.gameObject.SetActive(false);
            Bar5.gameObject.SetActive(true);
        }   



        //baixo,up
        if(click <=0){
            // The clamp runs before this frame's decay, so click can end a frame slightly below
            // zero; the next frame sets it back to 0.
            click=0;
        }
        //Quanto menor maior o click
        //NormalClick
        if(click >= 2){
            // Decay grows with the meter because each matching check subtracts again, and each
            // check sees the already reduced value. Click 13 loses 3 × deltaTime per frame: the 2
            // and 12 checks plus the else. Click 28 loses 5 × deltaTime + 3: after the 21 and 25
            // steps it is under 27, so the else runs. Below 2, only the else applies.
            click -= Time.deltaTime/1;
        }
        if(click >= 12){
            click -= Time.deltaTime;
        }
        if(click >= 21){
            click = click - Time.deltaTime - 1;
        }
        if(click >= 25){
            click = click - Time.deltaTime - 2 ;
        }
        if(click >= 27) {
            click= click - Time.deltaTime - 3;
        }
        else{
            click -= Time.deltaTime;
        }

        // While at least one second remains, the timer counts down and the end overlay stays
        // hidden; below that, the time text is forced to 0 and EndTime starts.
        if(timegameplay >=1 ){
            timegameplay -= Time.deltaTime;
            clicks.gameObject.SetActive(false);
        }
        else{
            clicks.gameObject.SetActive(true);
            TimeGamePlayTxt.text = "Time: 0";
            StartCoroutine(EndTime());
            loadingGame.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Waits three seconds so the end overlay and loading screen stay visible before the result
    /// window replaces the match window.
    /// </summary>
    IEnumerator EndTime()
    {
        yield return new WaitForSeconds(3f);
        GameWIndows.gameObject.SetActive(false);
        resultWin.gameObject.SetActive(true);
        clicks.gameObject.SetActive(false);


        //ActiveBAR
        Bar1.gameObject.SetActive(true);
        Bar2.gameObject.SetActive(false);
        Bar3.gameObject.SetActive(false);
        Bar4.gameObject.SetActive(false);
        Bar5.gameObject.SetActive(false);
        //Recall Kda
        kdaresult = (int)calculoKDA.kd;
        // Integer division: each full 50 clicks removes one death and adds one assist. With 120
        // clicks, 35 base deaths and 5 base assists, the result is 33 deaths and 7 assists.
        deathsave = calculoKDA.deathpgame - (ClickPoint/50);
        assistsave = calculoKDA.assistpgame + (ClickPoint/50);

        //GameStat
        calculoKDA.ration = calculoKDA.farmpsec + calculoKDA.goldpsec + calculoKDA.torrepgame;
        // Both terms use integer division. With 45 clicks, 1 kill and 35 deaths: 45/10 = 4 and
        // 1/35 = 0, so kd is 4. The ration above is just farm plus gold plus towers.
        calculoKDA.kd =(ClickPoint /10) + (calculoKDA.killpgame/deathsave);
        // Continuing the example at levelClick 1: XP = 4 + 1 + 45/5 = 14. It is added both to the
        // bar progress and to levelXP, which MenuClient checks for level-ups.
        calculoKDA.XPtotal = calculoKDA.kd + MenuClient.levelClick + (ClickPoint/5);
        MenuClient.levelprogressmin += calculoKDA.XPtotal;
        // Exibe apenas o resultado do cálculo
        kdprofileration.text = calculoKDA.kd.ToString();

        //XP
        MenuClient.levelXP+=calculoKDA.XPtotal;

      


        //IF KD

        if(click >= 200 ){
            //WINCLICK
            if(Random.Range(0,3) >= 2)
            {
                //RP
                MenuClient.ip+=150;
                // With click at 200 or more, Random.Range(0,3) >= 2 wins one time in three, since
                // only 2 of 0, 1 and 2 passes. A win adds 150 ip and shows one extra kill per 10
                // clicks.
                vitoria.gameObject.SetActive(true);
                derrota.gameObject.SetActive(false);
                   //KDAPartida
                KDApartida.text = 
                (calculoKDA.killpgame + (ClickPoint/10)).ToString()+" / "+
                 deathsave.ToString()+" / "+
                  assistsave.ToString();

                Debug.Log("Seu kda:"+ calculoKDA.kd.ToString()+
                " e "+calculoKDA.ration.ToString()+"Ganhou por sorte em CLICK" +
                ClickPoint.ToString()+ " de clicks");
                levelxptext.text = MenuClient.levelXP.ToString()+" / "+MenuClient.levelUpForLevel.ToString();

                // Every outcome ends by zeroing click and ClickPoint, so the next match starts
                // from an empty meter and count.
                click = 0;
                ClickPoint = 0;
                clickcount.text = "Click:" + ClickPoint.ToString();
                
            }   
            else{
                //calculo de vitoria não foi possivel pela escalonamento
                Debug.Log("Seu kda:"+ calculoKDA.kd.ToString()+
                " e "+calculoKDA.ration.ToString()+"kd EM CLICK" +
                ClickPoint.ToString()+ " de clicks");
                // A lost roll still counts as a win when kd is above 10. Otherwise it is a defeat
                // that adds 50 ip and shows one extra kill per 30 clicks.
                if(calculoKDA.kd <=10){
                    MenuClient.ip+=50;
                    vitoria.gameObject.SetActive(false);
                    derrota.gameObject.SetActive(true);
                    KDApartida.text = 
                    (calculoKDA.killpgame + (ClickPoint/30)).ToString()+" / "+
                    deathsave.ToString()+" / "+
                    assistsave.ToString();
                    levelxptext.text = MenuClient.levelXP.ToString()+" / "+MenuClient.levelUpForLevel.ToString();

                    click = 0;
                    ClickPoint = 0;
                    clickcount.text = "Click:" + ClickPoint.ToString();
                }
                else{
                    //RP
                    MenuClient.ip+=150;
                    vitoria.gameObject.SetActive(true);
                    derrota.gameObject.SetActive(false);
                    
                    //KDAPartida
                    KDApartida.text = 
                    (calculoKDA.killpgame + (ClickPoint/10)).ToString()+" / "+
                     deathsave.ToString()+" / "+
                      assistsave.ToString();
                    levelxptext.text = MenuClient.levelXP.ToString()+" / "+MenuClient.levelUpForLevel.ToString();

                    click = 0;
                    ClickPoint = 0;
                    clickcount.text = "Click:" + ClickPoint.ToString();
                }
            }
        }else
        {
            //WINCLICK

            if(Random.Range(0,5) >= 2)
            {
                //RP
                MenuClient.ip+=100;
                // Below click 200, Random.Range(0,5) >= 2 wins three times in five (2, 3 or 4). A
                // win adds 100 ip and shows one extra kill per 50 clicks.
                vitoria.gameObject.SetActive(true);
                derrota.gameObject.SetActive(false);
                
                //KDAPartida
                KDApartida.text = 
                    (calculoKDA.killpgame + (ClickPoint/50)).ToString()+" / "+
                     deathsave.ToString()+" / "+
                      assistsave.ToString();

                Debug.Log("Seu kda:"+ calculoKDA.kd.ToString()+
                " e "+calculoKDA.ration.ToString()+"Ganhou por sorte em CLICK" +
                ClickPoint.ToString()+ " de clicks");
                levelxptext.text = MenuClient.levelXP.ToString()+" / "+MenuClient.levelUpForLevel.ToString();

                click = 0;
                ClickPoint = 0;
                clickcount.text = "Click:" + ClickPoint.ToString();
                
            }   
            else{
                //calculo de vitoria não foi possivel pela escalonamento
                Debug.Log("Seu kda:"+ calculoKDA.kd.ToString()+
                " e "+calculoKDA.ration.ToString()+"kd EM CLICK" +
                ClickPoint.ToString()+ " de clicks");
                // After a failed roll, kd up to 10 is a defeat worth 20 ip and shows one extra
                // kill per 35 clicks. Above 10, it is a win worth 100 ip with one extra kill per
                // 40 clicks.
                if(calculoKDA.kd <=10){
                    MenuClient.ip+=20;
                    vitoria.gameObject.SetActive(false);
                    derrota.gameObject.SetActive(true);
                    KDApartida.text = 
                    (calculoKDA.killpgame + (ClickPoint/35)).ToString()+" / "+
                     deathsave.ToString()+" / "+
                      assistsave.ToString();
                    levelxptext.text = MenuClient.levelXP.ToString()+" / "+MenuClient.levelUpForLevel.ToString();

                    click = 0;
                    ClickPoint = 0;
                    clickcount.text = "Click:" + ClickPoint.ToString();
                }
                else{
                    //RP
                    MenuClient.ip+=100;
                    vitoria.gameObject.SetActive(true);
                    derrota.gameObject.SetActive(false);
                    KDApartida.text = 
                    (calculoKDA.killpgame + (ClickPoint/40)).ToString()+" / "+
                     deathsave.ToString()+" / "+
                      assistsave.ToString();
                    levelxptext.text = MenuClient.levelXP.ToString()+" / "+MenuClient.levelUpForLevel.ToString();

                    click = 0;
                    ClickPoint = 0;
                    clickcount.text = "Click:" + ClickPoint.ToString();
                }
            }
        }
    }

    void UpdateClickBar()
    {
        // Uses the clickMax scale: the bar is empty at 0 and full at 30.
        ClickBar.fillAmount = click / clickMax;
    }

    public void ClickButton()
    {
        // Each press raises both the decaying meter and the match count, which only EndTime
        // resets.
        click +=1;//click + 1
        ClickPoint +=1;
        clickcount.text = "Clicks:" + ClickPoint.ToString();
        // Spawns the click marker under location and destroys it after 0.3 seconds so markers
        // don't accumulate.
        GameObject Apperpoint = Instantiate(clickpoin,location);
        Destroy(Apperpoint,0.3f);
        timer = 0f;
    }
}
