/*
 * Button handlers for the menus, each loading a scene by name through Application.LoadLevel.
 * Locked activities read a PlayerPrefs unlock flag, and GetInt returns 0 when the key was never
 * set, so they stay locked until something stores a nonzero value. While an activity is locked,
 * its handler writes a store page number into ScrollSnapRectStore.StoreIntVal and opens Panel.
 * Once unlocked, it hides the lock image passed in and loads the scene. Ads are shown from home
 * and from selectionscreen, where the ad_no counter and the persisted "ad" flag decide whether
 * they show.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeScene : MonoBehaviour
{

    [SerializeField]
    public static int rate_no = 0;
    /// <summary>
    /// Static, so it keeps counting across scene loads for as long as the app runs, and starts at 0
    /// in each new run.
    /// </summary>
    public static int ad_no;

    /// <summary>
    /// The store dialog that opens for locked activities and for the full-game offer.
    /// </summary>
    public GameObject Panel;

    public void Start()
    {
        // Time.timeScale is not reset by loading a scene, so this puts time back to normal speed
        // whenever this component starts.
        Time.timeScale = 1;
    }

    public void Abc()
    {
        // Clears the "handpoint" value before entering the abc scene.
        PlayerPrefs.SetInt("handpoint", 0);
        Application.LoadLevel("abc");
    }

    public void OneTwoThree()
    {
        Application.LoadLevel("one");
    }

    public void fill_letters()
    {
        Application.LoadLevel("fill_letters");
    }

    public void sums(GameObject Imglock)
    {
        // The store page numbers set across these handlers are seasons 0, colors 1, sounds 2,
        // fillwords 3, sums 4, bodyparts 5, paint 6, findObjects 7, sentences 8, tracing 9,
        // bucklemyshoe 10, humptydumpty 11, itsybitsySpider 12 and twinkle 13.
        if (PlayerPrefs.GetInt("UnlockSums") == 0)
        {
            // StoreIntVal is written before the panel is activated, so the page number is already
            // in place when the store opens.
            ScrollSnapRectStore.StoreIntVal = 4;
            Panel.SetActive(true);
        }
        else
        {
            // The lock image is hidden before the load call.
            Imglock.SetActive(false);
            Application.LoadLevel("sums");
        }
    }
    public void FullGamePurchasing()
    {
        // Page 14 is the full-game purchase and is not tied to any unlock flag.
        ScrollSnapRectStore.StoreIntVal = 14;
        Panel.SetActive(true);
    }

    public void colors(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockColors") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 1;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("colors");
        }
    }

    public void findObjects(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockfindObject") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 7;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("findObjects");
        }
    }
    public void bodyparts(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockBodyParts") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 5;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("bodyparts");
        }
    }

    public void matching()
    {
        // Matching, months, shapes, words, the rhymes selection screen and the baby rhyme load
        // with no unlock check.
        Application.LoadLevel("matching");
    }

    public void months()
    {
        Application.LoadLevel("months");
    }

    public void seasons(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockSeasons") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 0;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("seasons");
        }
    }

    public void sentences(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockSentences") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 8;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("sentences");
        }
    }

    public void shapes()
    {
        Application.LoadLevel("shapes");
    }

    public void sounds(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockSounds") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 2;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("sounds");
        }
    }

    public void tracing(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("Unlocktracing") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 9;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("tracing");
        }
    }

    public void paint(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockPaint") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 6;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("paint");
        }
    }

    public void fillwords(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockFillWords") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 3;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("fillwords");
        }
    }

    public void words()
    {
        Application.LoadLevel("words");
    }

    public void rhymesSelectionScreen()
    {
        Application.LoadLevel("rhymesSelectionScreen");
    }

    public void babyrhyme()
    {
        Application.LoadLevel("babybaby");
    }
    public void humptydumptyrhyme(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockHumpty") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 11;

            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("humptydumpty");
        }
    }
    public void itsybitsySpider(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockSpider") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 12;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("itsybitsySpider");
        }

    }
    public void twinkle(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("Unlocktwinkle") == 0) {
			ScrollSnapRectStore.StoreIntVal = 13;
            Panel.SetActive(true);
        }	
        else {
            Imglock.SetActive(false);
            Application.LoadLevel("twinkle");
        }		
    }
    public void bucklemyshoe(GameObject Imglock)
    {
        if (PlayerPrefs.GetInt("UnlockBuckleShoe") == 0)
        {
            ScrollSnapRectStore.StoreIntVal = 10;
            Panel.SetActive(true);
        }
        else
        {
            Imglock.SetActive(false);
            Application.LoadLevel("bucklemyshoe");
        }
    }



    public void home()
    {
        Application.LoadLevel("mainmenu");
        // Code after LoadLevel in the same method still runs, so the ad request is made from this
        // call.
        UtilityAds.ShowAds();
    }

    public void selectionscreen(bool isStatic)
    {
        Application.LoadLevel("selectionscreen");        
			// In the static path, the first call only raises ad_no to 1. The second call in a run
			// makes it 2, which is greater than 1, so "ad" is stored as 1 and an ad shows. Because
			// that flag persists, later runs show an ad on every static call, including the first.
			// The non-static path shows an ad on every call.
			if (isStatic)
			{			
				ad_no++;
				if (ad_no > 1) {
					PlayerPrefs.SetInt ("ad", 1);
				}
				if (PlayerPrefs.GetInt("ad")== 1) {
					UtilityAds.ShowAds ();
					Debug.Log ("HEY");
				}
			} 
			else
			{
				UtilityAds.ShowAds ();
			}	
    }
    public void Rateus(GameObject RateusDialouge)
    {
        RateusDialouge.SetActive(true);
    }
    public void CloseRateUs(GameObject RateusDialouge)
    {
        rate_no++;
        RateusDialouge.SetActive(false);
    }

    public void CloseStoreDialouge()
    {
        // Closes the store without changing any unlock flag.
        Panel.SetActive(false);
    }
}
