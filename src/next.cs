/*
 * Shows the splash, then after splashTimer seconds loads the main menu scene behind a Fadein
 * overlay. The instance persists across loads and is kept in splashInstance, which the static
 * LoadNextScene uses to run the loading coroutine, so Start must have run before any call to it.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class next : MonoBehaviour
{
    public string mainMenuName = "01 menu";
    public bool canshowLogs;
    public static next splashInstance;
    public float splashTimer;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        splashInstance = this;
        AppControllerAds.PutOffLogs = canshowLogs;
        Invoke("LoadMainMenu", splashTimer);
    }

    void LoadMainMenu()
    {
        LoadNextScene(mainMenuName);
    }
    public static void LoadNextScene(string name)
    {
        // StartCoroutine by name takes a single argument, so the scene name travels inside an
        // object array.
        object[] parms = new object[1] { name };
        GameObject g = Instantiate(Resources.Load<GameObject>("Fadein"));
        g.transform.SetParent(GameObject.Find("Canvas").transform);
        g.transform.localPosition = Vector3.zero;
        splashInstance.StartCoroutine("LoadYourAsyncScene", parms);
    }

    IEnumerator LoadYourAsyncScene(object[] parms)
    {
        string name = parms[0].ToString();
        // The Application loads the Scene in the background as the current Scene runs.

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(name);
        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
        // The splash sprite is hidden only after the new scene has fully loaded.
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
