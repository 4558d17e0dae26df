/*
 * Downloads a main plist-style config at startup, follows the banner and interstitial config URLs
 * it lists, and fills CrossPromotion's static lists with entries for games that are not installed.
 * Awake clears those lists and starts portLandCheck, which saves both URLs and starts
 * GetBannerUrl. That coroutine collects banner packages and image URLs, then starts
 * GetInterstitialUrl and requests a banner. Interstitials are walked one game at a time through
 * ReadAds and GetImage, which share gameIndex and plistDictionary. manipulateXMLString turns each
 * downloaded text into a key-value dictionary.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using System;
using System.Collections;
using System.Collections.Generic;

using System.Linq;

public class GetSplashLink : MonoBehaviour {

	public string mainPlistUrl;
	/// <summary>
	/// Some of these names index the downloaded dictionaries and some name PlayerPrefs entries;
	/// Repeat and BannerRefreshTime serve as both.
	/// </summary>
	public String CPF = "CPF";
	public String NOIG = "NumberOfInterstitialGamesVar";
	public String NOBG = "NumberOfBannerGamesVar";
	public String Repeat = "Repeat";
	public String IntCrossPromoFirst = "IntCrossPromoFirst";
	public String NumberOfGames = "NumberOfGames";
	public String PortIntImage = "PortIntImage";
	public String landIntImage = "landIntImage";
	public String BannerRefreshTime = "BannerRefreshTime";
	public String PortBannerImage = "PortBannerImage";
	public String landBannerImage = "landBannerImage";
	public String BannerLinks = "BannerLinks";
	public String InterstitialLinks = "InterstitialLinks";

	/// <summary>
	/// Holds the most recently parsed download; each fetch replaces it, and ReadAds reads the
	/// interstitial one.
	/// </summary>
	Dictionary<string, string> plistDictionary = new Dictionary<string, string> ();
	public static string sameAppCheck;
	WWW www;
	public static GetSplashLink getSplashLink;
	/// <summary>
	/// Position in the Game0, Game1 and later walk, advanced by both ReadAds and GetImage.
	/// </summary>
	int gameIndex;
	void Awake () {
		// ShowRateUS ends up 0 on the first launch and 1 on every later launch.
		if(PlayerPrefs.HasKey("ShowRateUS") == true)
		{
			PlayerPrefs.SetInt("ShowRateUS", 1);
		}
		else
		{
			PlayerPrefs.SetInt("ShowRateUS", 0);
		}
		
		// The object survives scene loads, and the coroutines below only append to these lists, so
		// they start empty here.
		CrossPromotion.interstitalLinks = new ArrayList();
		CrossPromotion.interstitialPackages = new ArrayList();
		
		CrossPromotion.bannerLinks = new ArrayList ();
		CrossPromotion.bannerPackages = new ArrayList();

		DontDestroyOnLoad (gameObject);
		getSplashLink = this;

		StartCoroutine(portLandCheck(mainPlistUrl));


	}

	IEnumerator portLandCheck(string url)
	{
		www = new WWW(url);
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
		{
			plistDictionary = manipulateXMLString (www.text);
			Debug.Log("Interstial Custom Awake " + www.text);
			
			// The InterstitialLinks and BannerLinks keys must exist; a missing key throws
			// KeyNotFoundException and ends the coroutine.
			PlayerPrefs.SetString ("InterstitialLink", plistDictionary [InterstitialLinks]);
			Debug.Log("InterstitialLink: "+PlayerPrefs.GetString("InterstitialLink"));
			PlayerPrefs.SetString ("BannerLink", plistDictionary [BannerLinks]);
			
			StartCoroutine(GetBannerUrl(PlayerPrefs.GetString("BannerLink")));
			
		}else{
			Debug.Log("Interstial" + www.error);
		}
	}

	IEnumerator GetInterstitialUrl(String url)
	{
		www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error))
		{
			plistDictionary = manipulateXMLString (www.text);
			// IntCrossPromoFirst is optional, while Repeat and NumberOfGames are read without a
			// check.
			if(plistDictionary.ContainsKey(IntCrossPromoFirst))
			{
				PlayerPrefs.SetString(CPF, plistDictionary[IntCrossPromoFirst]);
			}else{
				Debug.Log ("Interstitial No Key");
			}
			
			PlayerPrefs.SetString(Repeat, plistDictionary[Repeat]);
			PlayerPrefs.SetString(NOIG, plistDictionary[NumberOfGames]);
			gameIndex = 0;
			
			
			// int.Parse throws if NumberOfGames is not an integer.
			CrossPromotion.totalInterstitialLinks = int.Parse(PlayerPrefs.GetString(NOIG));
			Debug.Log("**********Number of games instaled"+CrossPromotion.totalInterstitialLinks);
			ReadAds();
			
		}else{
			Debug.Log("Interstitial ERROR:"+ www.error + "   "+url);
		}
	}
	
	/// <summary>
	/// Handles entry Game{gameIndex}: an uninstalled game gets its package added and its image
	/// fetched by GetImage, which advances the index and calls back here; an installed game is
	/// skipped at once. At the end the total becomes the number of images loaded, e.g. 3 games with
	/// Game1 installed gives 2 if both images load.
	/// </summary>
	void ReadAds()
	{
		
		Debug.Log("Reading Ads" + gameIndex);
		if(!CrossPromotion.IsAppInstalled (plistDictionary["Game"+gameIndex]) )
		{

			CrossPromotion.interstitialPackages.Add(plistDictionary["Game"+gameIndex]);

			// Only Portrait uses the portrait key, e.g. PortIntImage2 for index 2; every other
			// orientation uses the landIntImage key.
			if(Screen.orientation == ScreenOrientation.Portrait)
			{
				StartCoroutine(GetImage(plistDictionary[PortIntImage + gameIndex]));
				
			}else{
				StartCoroutine(GetImage(plistDictionary[landIntImage + gameIndex]));
				
			}
			
		}else{
			gameIndex++;
			if(gameIndex < CrossPromotion.totalInterstitialLinks)
			{
				ReadAds();
			}else{
				CrossPromotion.totalInterstitialLinks = CrossPromotion.interstitalLinks.Count;
				Debug.Log("Problem is here "+CrossPromotion.totalInterstitialLinks+"       "+CrossPromotion.interstitalLinks.Count);
			}
		}
	}
	
	IEnumerator GetImage(String url)
	{
		Debug.Log("GetImage Called");
		// A 1x1 placeholder that LoadImageIntoTexture resizes to the downloaded image.
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		// A failed download adds no image, and drops its game's package (the last one added).
		if(string.IsNullOrEmpty(www.error))
		{
			www.LoadImageIntoTexture (texture);
			Sprite image = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			
			CrossPromotion.interstitalLinks.Add(image);
			// Only the first loaded image triggers RequestInterstitial; later images just extend
			// the list.
			if(CrossPromotion.interstitalLinks.Count == 1)
			{
				CrossPromotion.cp.RequestInterstitial();
			}
		}else{
			// Keeps interstitialPackages matched by index with interstitalLinks, since each
			// package is added just before its image is fetched.
			CrossPromotion.interstitialPackages.RemoveAt(CrossPromotion.interstitialPackages.Count - 1);
		}
		Debug.Log ("Downloading Image");
		
		gameIndex ++;
		if(gameIndex < CrossPromotion.totalInterstitialLinks)
		{
			ReadAds();
		}else{
			CrossPromotion.totalInterstitialLinks = CrossPromotion.interstitalLinks.Count;
			Debug.Log("Problem is here "+CrossPromotion.totalInterstitialLinks+"       "+CrossPromotion.interstitalLinks.Count);
		}
	}
	
	IEnumerator GetBannerUrl(String url)
	{
		www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error))
		{
			plistDictionary = manipulateXMLString (www.text);
			Debug.Log("BannerFile: "+www.text);
			PlayerPrefs.SetString(NOBG, plistDictionary[NumberOfGames]);
			
			PlayerPrefs.SetString(BannerRefreshTime, plistDictionary[BannerRefreshTime]);
			
			
			
			CrossPromotion.totalBannerLinks = int.Parse(PlayerPrefs.GetString(NOBG));
			Debug.Log ("Before" + CrossPromotion.totalBannerLinks);
			// Banners store image URLs rather than downloaded sprites, and each package is added
			// together with its URL so their indexes match.
			for(int i =0;i<CrossPromotion.totalBannerLinks;i++)
			{
				// Each Game{i} value is the identifier checked by CrossPromotion.IsAppInstalled
				// and stored as the package.
				if(!CrossPromotion.IsAppInstalled(plistDictionary["Game"+i]))
				{
					
					CrossPromotion.bannerPackages.Add(plistDictionary["Game"+i]);
					if(Screen.orientation == ScreenOrientation.Portrait)
					{
						CrossPromotion.bannerLinks.Add(plistDictionary[PortBannerImage + i]);
					}else{
						CrossPromotion.bannerLinks.Add(plistDictionary[landBannerImage + i]);
						
					}
				}
				
				
				
			}
			Debug.Log ("After" + CrossPromotion.totalBannerLinks);
			// Replaces the advertised count with the number of uninstalled games kept.
			CrossPromotion.totalBannerLinks = CrossPromotion.bannerLinks.Count;
		}
		// Runs whether or not the banner download succeeded, so interstitials still load after a
		// banner failure.
		StartCoroutine(GetInterstitialUrl(PlayerPrefs.GetString("InterstitialLink")));
		CrossPromotion.cp.RequestBanner();
		
	}

	/// <summary>
	/// Splits on the opening key, string and integer tags. A piece holding a closing key tag
	/// becomes a key, and a piece holding a closing string or integer tag becomes a value. For
	/// &lt;key&gt;A&lt;/key&gt;&lt;string&gt;x&lt;/string&gt; the pieces are an empty piece,
	/// A&lt;/key&gt; and x&lt;/string&gt;, giving A mapped to x.
	/// </summary>
	Dictionary<string, string> manipulateXMLString(string xmlFile)
	{
		List<string> allKeys = new List<string> ();
		List<string> allValues = new List<string> ();
		Dictionary<string, string> plistDictionary = new Dictionary<string, string> ();
		string valueKey = string.Empty;
		string value = string.Empty;
		string[] arrKeys = xmlFile.Split(new string[]{ "<key>", "<string>", "<integer>" }, System.StringSplitOptions.None);
		
		
		
		foreach (string s in arrKeys) {
			if(s.Contains("</key>"))
			{
				valueKey = s.Replace(@"</key>", string.Empty);
				valueKey = valueKey.Trim();
				allKeys.Add(valueKey);
			}
			
			if (s.Contains("</string>"))
			{
				// The last value of a dict shares its piece with the closing dict tag, so the text
				// is cut at the first closing tag: x</string></dict></plist> gives x.
				if(s.Contains("</dict>"))
				{
					int end = s.IndexOf("</");
					string lastValue = s;
					if(end > 0)
					{
						lastValue = lastValue.Substring(0, end);
						lastValue = lastValue.Trim();
						allValues.Add(lastValue);
					}
				}else{
					value = s.Replace(@"</string>", string.Empty);
					value = value.Trim();
					allValues.Add(value);
				}
			}
			else if (s.Contains("</integer>"))
			{
				
				if(s.Contains("</dict>"))
				{
					int end = s.IndexOf("</");
					string lastValue = s;
					if(end > 0)
					{
						lastValue = lastValue.Substring(0, end);
						lastValue = lastValue.Trim();
						allValues.Add(lastValue);
					}
				}else{
					value = s.Replace(@"</integer>", string.Empty);
					value = value.Trim();
					allValues.Add(value);
				}
			}
		}
		
		// Keys and values pair by position; extra values are ignored, while a duplicate key, or
		// fewer values than keys, throws.
		for (int i = 0; i < allKeys.Count; i++)
		{
			plistDictionary.Add(allKeys[i], allValues[i]);
		}
		return plistDictionary;
		
	}
}
