/*
 * Holds the match stats as statics shared by MenuClient, which seeds and raises them, and
 * ScriptClickGa, which writes kd, ration and XPtotal after each match. Each frame, Update shows
 * the farm, gold and tower values and fills three KD bars from a three-slot history, on a scale of
 * 0 to 30. The static rotationkdold picks which slot follows the live kd. homeBtnResume advances
 * it, freezing the previous slot.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class calculoKDA : MonoBehaviour
{   
    public static int farmpsec;
    public static int goldpsec;
    public static int torrepgame;

    public static int killpgame;
    public static int deathpgame;
    public static int assistpgame;

    public static float ration;
    public static float kd;
    public static float XPtotal;

    public Image kdbar;
    public Image kdbar2;
    public Image kdbar3;
    public Text kdbarTEXT;
    public Text kdbarkdbarTEXT2;   
    public Text kdbarkdbarTEXT3;

    public Text kdclick1;
    public Text kdclick2;
    public Text kdclick3;

    private float kdold;
    private float kdold2;
    private float kdold3;
    /// <summary>
    /// Static, so the current slot survives scene loads and is shared by every instance of this
    /// class.
    /// </summary>
    static int rotationkdold;

    public Text farmpsecText;
    public Text goldpsecText;
    public Text torrepgameText;

    public GameObject homebutonresume;

    //BTns
    public void homeBtnResume(){
        homebutonresume.gameObject.SetActive(false);
        rotationkdold+=1;
    }
    // Update is called once per frame
    void Update()
    {
        farmpsecText.text = calculoKDA.farmpsec.ToString();
        goldpsecText.text = calculoKDA.goldpsec.ToString();
        torrepgameText.text = calculoKDA.torrepgame.ToString();

        kdoldbar();
        kdoldbar2();
        kdoldbar3();

        // Slot 0 follows the live kd and click count. In slots 1 and 2, the previous slot's text
        // is redrawn from its frozen value.
        if(rotationkdold == 0){
            kdold= kd;
            kdbarTEXT.text = "KD:"+ kd.ToString() ;
            kdclick1.text = "Click:"+ ScriptClickGa.ClickPointStatic.ToString();

        }
 
        if(rotationkdold == 1){
            kdold2= kd;
            kdbarkdbarTEXT2.text = "KD:"+ kd.ToString() ;
            kdbarTEXT.text = "KD:"+ kdold.ToString();

            kdclick2.text = "Click:"+ ScriptClickGa.ClickPointStatic.ToString();
        }  

        if(rotationkdold == 2){
            kdold3= kd;
            kdbarkdbarTEXT3.text = "KD:"+ kd.ToString() ;
            kdbarkdbarTEXT2.text = "KD:"+ kdold2.ToString() ;

            kdclick3.text = "Click:"+ ScriptClickGa.ClickPointStatic.ToString();
        }  
        // Reaching 3 shows the last frozen value in the third text and wraps to 0, where kdold
        // starts following the live kd again.
        if(rotationkdold >= 3){
            kdbarkdbarTEXT3.text = "KD:"+ kdold3.ToString() ;
            rotationkdold = 0;
        
        }  
    }
    /// <summary>
    /// Bar scale: a kd of 15 fills half a bar.
    /// </summary>
    private float kdmax = 30f;

    void kdoldbar()
    {
        kdbar.fillAmount = kdold / kdmax;
    }
    void kdoldbar2()
    {
        kdbar2.fillAmount = kdold2 / kdmax;
    }
    void kdoldbar3()
    {
        kdbar3.fillAmount = kdold3 / kdmax;
    }
}
