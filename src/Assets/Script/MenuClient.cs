/*
 * Keeps the player's nickname, level, experience and currencies, and pushes them to UI texts.
 * Start resets the static currencies and seeds the shared match stats in calculoKDA. It must run
 * before a match reads those stats. Each frame, Update redraws the currencies and the progress
 * bar. Below level 30, it also levels the player up once the static levelXP, which ScriptClickGa
 * raises after each match, reaches levelUpForLevel.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuClient : MonoBehaviour
{
    private string nickname;
    public Text nicktexto;
    public Text nicktextoPAgePRofile;
    public Text nickpickGame;
    public Text nickinresult;
    public GameObject inputField;

    public int level;
    public Text levelminimalist;
    public Text leveltotal;
    public Text levelresult;
    public Image levelprogress;
    /// <summary>
    /// Static so ScriptClickGa can add match XP without a reference; the progress bar divides it by
    /// levelprogressmax.
    /// </summary>
    public static float levelprogressmin;
    public static int levelClick;
    public static float levelXP;
    public static float levelUpForLevel;
    public Text levelXPtxt;
    public Text  XPresult;

    public int iconset;

    //COinS
    public static int rp; 
    public static int ip; 
    public Text rptext;
    public Text iptext;

    public GameObject nickchangeBG;

    [SerializeField] public comander nickdoplayer;
    void Start()
    {
        rp = 0;
        ip = 0;
        rptext.text = rp.ToString();
        iptext.text = ip.ToString();

        // Atribuindo o nickname à variável durante o início do jogo
        nickinresult.text = nickname;

        //LEVEL
        level = 1;
        levelminimalist.text = level.ToString();
        leveltotal.text ="level: "+ level.ToString();
        levelresult.text ="level: "+ level.ToString();
        levelClick = level;
        levelXP = 0;
        levelUpForLevel = 100;

        iconset = 0;

        // Starting match stats that each level-up raises and ScriptClickGa reads when it scores a
        // match.
        calculoKDA.farmpsec = 35;
        calculoKDA.goldpsec = 1400;
        calculoKDA.torrepgame = 1;

        calculoKDA.killpgame = 1;
        calculoKDA.deathpgame = 35;
        calculoKDA.assistpgame = 5;

        calculoKDA.ration =0;
        calculoKDA.kd = 0;
        calculoKDA.XPtotal = 0;
        
    }

    // Update is called once per frame
    void Update(){
        rptext.text = rp.ToString();
        iptext.text = ip.ToString();
        UpdateLevelProgress();

        // At level 30, XP is zeroed each frame and the text shows MAX; the level-up branch below
        // only runs up to level 29.
        if(level == 30){
            levelXP = 0;
            leveltotal.text ="level: "+ level.ToString();
            levelXPtxt.text = " MAX";
        }

        if(level <=
        29){
            //Atualizar qdo ganhar xp
            levelXPtxt.text = levelXP.ToString() + " / " + levelUpForLevel.ToString();
            // At most one level per frame: with levelXP 250 and a threshold of 100, this frame
            // leaves 150 XP at level 2 with a threshold of 200, and the next frame stops because
            // 150 is below 200.
            if(levelXP >= levelUpForLevel ){
                calculoKDA.farmpsec += 11;
                calculoKDA.goldpsec += 331;
                // Integer Random.Range excludes its upper bound: towers become 0 to 4, deaths drop
                // by 0 to 2, and assists rise by 0 or 1.
                calculoKDA.torrepgame= Random.Range(0,5);

                calculoKDA.killpgame+=1;
                calculoKDA.deathpgame-=Random.Range(0,3);
                calculoKDA.assistpgame+=Random.Range(0,2);

                // Bar progress drops by the same threshold and its maximum becomes the new
                // threshold, so the fill stays a fraction of the current level.
                levelprogressmin-=levelUpForLevel;
                levelXP -= levelUpForLevel;
                level+=1;
                levelUpForLevel +=100;
                levelprogressmax = levelUpForLevel;

                levelminimalist.text = level.ToString();
                leveltotal.text ="level: "+ level.ToString();
                levelresult.text ="level: "+ level.ToString();

                XPresult.text = "EXP Obtido: " + calculoKDA.XPtotal.ToString();
            }
        }


    }
    void UpdateLevelProgress()
    {
        levelprogress.fillAmount = levelprogressmin / levelprogressmax;
    }   


    public float levelprogressmax = 100; // Defina o valor máximo da barra de energia de acordo com suas necessidades

    public void changenickname()
    {
        // Reads the Text component on the input field's object, copies the name into the nickname
        // labels, then hides the change panel.
        nickname = inputField.GetComponent<Text>().text;

        // Atribuindo o texto do InputField à variável playerNick
        nicktexto.text = nickname;
        nicktextoPAgePRofile.text = nickname;
        nickinresult.text = nickname;

        nickchangeBG.SetActive(false);
    }
}
