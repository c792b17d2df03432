/*
 * Drives a level-select menu: it unlocks level buttons and shows progress text from saved
 * PlayerPrefs flags, runs two weapon-preview carousels, records the chosen level and loads the
 * matching scene. Start runs first. It stores level 1, locks the play button, shows the previews
 * kept in the static indices and then calls initialize. A level button calls level, which saves
 * the number under "level" and enables the play button. Play_Game then schedules run, which reads
 * "level" and "enviro" together to choose a build index. The static carousel indices are shared by
 * every instance and outlive scene loads, so a preview choice persists when the menu is reopened.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_manager : MonoBehaviour {
    /// <summary>
    /// Must hold at least 51 buttons, because initialize reaches up to index 50. Each touched
    /// button needs at least one child for GetChild(0).
    /// </summary>
    public Button[] lev_btns;
    /// <summary>
    /// Progress text for the first group of flags. It is overwritten by each later flag that is
    /// set.
    /// </summary>
    public Text com1;
    public Text com2;
    public AudioSource btn_click;
    public GameObject loading;
    public Button ply_btn;
    public GameObject ply_btn_ani;
    public Button left;
    public Button right;
    /// <summary>
    /// Position in the first carousel, kept between 0 and 2 by next and previous. It is static, so
    /// it keeps its value across scene loads and is shared by all instances.
    /// </summary>
    public static int index;
    /// <summary>
    /// Needs at least 3 entries, since index can reach 2.
    /// </summary>
    public GameObject[] guns;
    public Button leftb;
    public Button rightb;
    /// <summary>
    /// Position in the second carousel, kept between 0 and 1 by nextb and previousb.
    /// </summary>
    public static int indexb;
    public GameObject[] gunsb;



    /// <summary>
    /// One step of the first progress text. Flags one to twenty_nine give at most 29 × 3.33 =
    /// 96.57.
    /// </summary>
    public static float v=3.33f;//heavy land
    /// <summary>
    /// One step of the second progress text. Flags thirty_one to forty_nine give at most 19 × 5 =
    /// 95.
    /// </summary>
    public static float v1=5f;//army base
  

    /// <summary>
    /// Advances the first carousel and plays the click every time, even at the last entry. The
    /// active preview is switched off before the index moves, so exactly one entry stays visible.
    /// </summary>
    public void next()
    {
        btn_click.Play();
        // At index 2 nothing changes, so the array bound is never exceeded.
        if (index < 2)
        {
            guns[index].SetActive(false);
            index++;
            guns[index].SetActive(true);
            // Moving from 0 to 1 re-enables left. Moving to 2 disables right; left is already
            // enabled, since index was 1 on that step.
            if (index == 2)
            {
                right.interactable = false;
            }
            else
            {
                left.interactable = true;
            }

        }      

    }

    /// <summary>
    /// Mirror of next: it steps back, turns off left at 0 and otherwise re-enables right.
    /// </summary>
    public void previous()
    {
        btn_click.Play();
        if (index > 0)
        {
            guns[index].SetActive(false);
            index--;
            guns[index].SetActive(true);
            if (index == 0)
            {
                left.interactable = false;
            }
            else
            {
                right.interactable = true;
            }
        }
      
    }


    /// <summary>
    /// Same pattern as next for the two-entry second carousel. With only 0 and 1, a successful step
    /// always lands on 1, so the first branch is the one taken.
    /// </summary>
    public void nextb()
    {
        btn_click.Play();
        if (indexb < 1)
        {
            gunsb[indexb].SetActive(false);
            indexb++;
            gunsb[indexb].SetActive(true);
            if (indexb == 1)
            {
                rightb.interactable = false;
                leftb.interactable = true;
            }
            else
            {
                leftb.interactable = true;
            }

        }
       

    }

    /// <summary>
    /// Mirror of nextb. A successful step always lands on 0, disabling leftb and re-enabling
    /// rightb.
    /// </summary>
    public void previousb()
    {
        btn_click.Play();
        if (indexb > 0)
        {
            gunsb[indexb].SetActive(false);
            indexb--;
            gunsb[indexb].SetActive(true);
            if (indexb == 0)
            {
                leftb.interactable = false;
                rightb.interactable = true;
            }
            else
            {
                rightb.interactable = true;
            }
        }
      
    }

    // Use this for initialization
    void Start()
    {
        // Stores a default level so "level" holds a value before any level button is pressed.
        PlayerPrefs.SetInt("level", 1);
        // The play button and its animation stay off until level is called.
        ply_btn.interactable = false;
        ply_btn_ani.GetComponent<Animator>().enabled = false;
        loading.SetActive(false);
        // The scene opens on the first preview of each carousel; show the ones index and indexb kept.
        guns[0].SetActive(false);
        // This must come after the previous line. When index is 0, both lines address the same
        // object, and this order leaves it active.
        guns[index].SetActive(true);
        // Button states are derived from the restored index. For example, index 2 gives left on
        // and right off.
        left.interactable = index > 0;
        right.interactable = index < 2;
        gunsb[0].SetActive(false);
        gunsb[indexb].SetActive(true);
        leftb.interactable = indexb > 0;
        rightb.interactable = indexb < 1;
        // Runs last, so the unlock state from PlayerPrefs is applied after the carousels are set.
        initialize();

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Bound to the level buttons. It saves the chosen number, which run later compares against 30,
    /// and enables the play button with its animator.
    /// </summary>
    public void level(int lev)
    {
        PlayerPrefs.SetInt("level", lev);
        ply_btn.interactable = true;
        ply_btn_ani.GetComponent<Animator>().enabled = true;

    }

    /// <summary>
    /// Each saved flag equal to "true" unlocks the next level button and hides that button's first
    /// child. Flag one unlocks lev_btns[2], and flag twenty_nine unlocks lev_btns[30]. A missing
    /// key does not equal "true", so it unlocks nothing. The checks run in a fixed order and each
    /// one overwrites the text, so the shown percentage comes from the last set flag in that order,
    /// not from a count of set flags.
    /// </summary>
    public void initialize()
    {
      
        //heavy land 
        if (PlayerPrefs.GetString("one") == "true")
        {
            // lev_btns[0] and lev_btns[1] are never changed here; their state comes from the
            // scene.
            lev_btns[2].interactable = true;
            lev_btns[2].transform.GetChild(0).gameObject.SetActive(false);
            // The multiplier is the flag's position in the sequence, not the button index. Here
            // flag one gives 1 × v.
            com1.text = (v*1).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("two") == "true")
        {
            lev_btns[3].interactable = true;
            lev_btns[3].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*2).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("three") == "true")
        {
            lev_btns[4].interactable = true;
            lev_btns[4].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*3).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("four") == "true")
        {
            lev_btns[5].interactable = true;
            lev_btns[5].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*4).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("five") == "true")
        {
            lev_btns[6].interactable = true;
            lev_btns[6].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*5).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("six") == "true")
        {
            lev_btns[7].interactable = true;
            lev_btns[7].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*6).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("seven") == "true")
        {
            lev_btns[8].interactable = true;
            lev_btns[8].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*7).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("eight") == "true")
        {
            lev_btns[9].interactable = true;
            lev_btns[9].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*8).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("nine") == "true")
        {
            lev_btns[10].interactable = true;
            lev_btns[10].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*9).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("ten") == "true")
        {
            lev_btns[11].interactable = true;
            lev_btns[11].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*10).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("eleven") == "true")
        {
            lev_btns[12].interactable = true;
            lev_btns[12].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*11).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twelve") == "true")
        {
            lev_btns[13].interactable = true;
            lev_btns[13].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*12).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirteen") == "true")
        {
            lev_btns[14].interactable = true;
            lev_btns[14].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*13).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forteen") == "true")
        {
            lev_btns[15].interactable = true;
            lev_btns[15].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*14).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("fifteen") == "true")
        {
            lev_btns[16].interactable = true;
            lev_btns[16].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*15).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("sixteen") == "true")
        {
            lev_btns[17].interactable = true;
            lev_btns[17].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*16).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("seventeen") == "true")
        {
            lev_btns[18].interactable = true;
            lev_btns[18].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*17).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("eighteen") == "true")
        {
            lev_btns[19].interactable = true;
            lev_btns[19].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*18).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("ninteen") == "true")
        {
            lev_btns[20].interactable = true;
            lev_btns[20].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v*19).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty") == "true")
        {
            lev_btns[21].interactable = true;
            lev_btns[21].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 20).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_one") == "true")
        {
            lev_btns[22].interactable = true;
            lev_btns[22].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 21).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_two") == "true")
        {
            lev_btns[23].interactable = true;
            lev_btns[23].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 22).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_three") == "true")
        {
            lev_btns[24].interactable = true;
            lev_btns[24].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 23).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_four") == "true")
        {
            lev_btns[25].interactable = true;
            lev_btns[25].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 24).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_five") == "true")
        {
            lev_btns[26].interactable = true;
            lev_btns[26].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 25).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_six") == "true")
        {
            lev_btns[27].interactable = true;
            lev_btns[27].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 26).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_seven") == "true")
        {
            lev_btns[28].interactable = true;
            lev_btns[28].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 27).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_eight") == "true")
        {
            lev_btns[29].interactable = true;
            lev_btns[29].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 28).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("twenty_nine") == "true")
        {
            lev_btns[30].interactable = true;
            lev_btns[30].transform.GetChild(0).gameObject.SetActive(false);
            com1.text = (v * 29).ToString() + " % Completed";
        }


        //army base
        if (PlayerPrefs.GetString("thirty_one") == "true")
        {
            // The second group starts at key "thirty_one" and lev_btns[32]. lev_btns[31] is not
            // touched by any check. Its text goes to com2 instead of com1.
            lev_btns[32].interactable = true;
            lev_btns[32].transform.GetChild(0).gameObject.SetActive(false);
            // Worked example: if thirty_one to thirty_four are set, the last write is 5 × 4 = 20,
            // giving "20 % Completed".
            com2.text = (v1 * 1).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_two") == "true")
        {
            lev_btns[33].interactable = true;
            lev_btns[33].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 2).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_three") == "true")
        {
            lev_btns[34].interactable = true;
            lev_btns[34].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 3).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_four") == "true")
        {
            lev_btns[35].interactable = true;
            lev_btns[35].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 4).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_five") == "true")
        {
            lev_btns[36].interactable = true;
            lev_btns[36].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 5).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_six") == "true")
        {
            lev_btns[37].interactable = true;
            lev_btns[37].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 6).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_seven") == "true")
        {
            lev_btns[38].interactable = true;
            lev_btns[38].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 7).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_eight") == "true")
        {
            lev_btns[39].interactable = true;
            lev_btns[39].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 8).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("thirty_nine") == "true")
        {
            lev_btns[40].interactable = true;
            lev_btns[40].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 9).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty") == "true")
        {
            lev_btns[41].interactable = true;
            lev_btns[41].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 10).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_one") == "true")
        {
            lev_btns[42].interactable = true;
            lev_btns[42].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 11).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_two") == "true")
        {
            lev_btns[43].interactable = true;
            lev_btns[43].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 12).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_three") == "true")
        {
            lev_btns[44].interactable = true;
            lev_btns[44].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 13).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_four") == "true")
        {
            lev_btns[45].interactable = true;
            lev_btns[45].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 14).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_five") == "true")
        {
            lev_btns[46].interactable = true;
            lev_btns[46].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 15).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_six") == "true")
        {
            lev_btns[47].interactable = true;
            lev_btns[47].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 16).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_seven") == "true")
        {
            lev_btns[48].interactable = true;
            lev_btns[48].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 17).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_eight") == "true")
        {
            lev_btns[49].interactable = true;
            lev_btns[49].transform.GetChild(0).gameObject.SetActive(false);
            com2.text = (v1 * 18).ToString() + " % Completed";
        }
        if (PlayerPrefs.GetString("forty_nine") == "true")
        {
            lev_btns[50].interactable = true;
            lev_btns[50].transform.GetChild(0).gameObject.SetActive(false);
            // This is the last flag read. Nothing here unlocks a button past index 50.
            com2.text = (v1 * 19).ToString() + " % Completed";
        }
    }





    /// <summary>
    /// Bound to the play button. It plays the click, shows the loading object, requests an ad
    /// through the AdsManager singleton and delays the scene change.
    /// </summary>
    public void Play_Game()
    {

        btn_click.Play();

        loading.SetActive(true);
       
          // This call has no null check, so it requires AdsManager.Instance to be set before play
          // is pressed.
          AdsManager.Instance.nativeaddmedium();


        // The name is passed as a string, so renaming run without updating this string silently
        // stops the scene load. The 7-second delay is scaled game time, so a Time.timeScale of 0
        // stalls it.
        Invoke("run", 7f);
      


    }

    /// <summary>
    /// Picks a build index from two saved values. Level 30 or below with "enviro" equal to "no men
    /// land" loads scene 1. Above 30 with "army base" loads scene 2. Any other pairing loads
    /// nothing, and the loading object stays visible.
    /// </summary>
    public void run()
    {
        // The string must match exactly, including spaces and case. For example, level 12 with
        // "army base" satisfies neither branch.
        if (PlayerPrefs.GetInt("level") <=30 && PlayerPrefs.GetString("enviro")=="no men land")
        {
            // Application.LoadLevel loads by build-settings index, so reordering scenes in the
            // build changes which scene opens.
            Application.LoadLevel(1);
        }
        if (PlayerPrefs.GetInt("level") >30 && PlayerPrefs.GetString("enviro") == "army base")
        {
            Application.LoadLevel(2);
        }
    }
}
