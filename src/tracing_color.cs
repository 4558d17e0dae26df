/*
 * When enabled, copies the sprite's texture, turns pixels equal to one fixed color transparent and
 * swaps in a sprite built from the copy. It then finds the sprite's bottom-left corner in screen
 * pixels and clears every non-black pixel, so only the opaque black outline stays visible.
 * CreateDummySprite must run before the corner and FirstTime steps, because both read
 * maskedSpriteTexture.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tracing_color:MonoBehaviour{

	void OnEnable(){
		tempSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = tempSprite.texture;
		CreateDummySprite ();	

		Vector3 temp = Camera.main.WorldToScreenPoint (transform.localPosition);
		transformPixelPosition = new Vector2 (temp.x, temp.y);
		// The corner is the screen center minus half the texture size as scaled by AppController.
		// For example, a center of (500, 300) with a scaled size of 200 by 100 gives (400, 250).
		targetRectPosition_BottomLeft = new Vector2 (transformPixelPosition.x - AppController.getMWidth (maskedSpriteTexture.width) / 2, transformPixelPosition.y -  AppController.getMHeight(maskedSpriteTexture.height) / 2);


		FirstTime ();
	}

	public int stepSize = 1;
	public Texture2D brushTexture;
	private int count;
	private Color color = new Color (0f, 0f, 0f, 0f);
	public Texture2D originalSpriteTexture;
	public bool thisItemSelected;
	Color colorPixel;
	Vector2 targetRectPosition_BottomLeft;
	Vector2 touchPos;
	Color spritecolor;
	float newAlphaVelue;
	[HideInInspector]
	public Color[] pix;
	Texture2D nugTexture;
	public bool isColor;
	public Color[] colorValue;
	Sprite tempSprite;
	float myTime;
	public static bool matchingDone;
	Vector3 lastTouchMovePosition;
	bool started;
	Color[] brushTextureColor1D;
	Color[,] brushTextureColor;
	bool detected;
	[HideInInspector]
	public Texture2D maskedSpriteTexture;
	public Sprite originalSprite;
	Vector2 transformPixelPosition;

	public void CreateDummySprite()
	{		
		originalSprite = GetComponent<SpriteRenderer> ().sprite;

		originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;

		int textureWidth = originalSpriteTexture.width;
		int textureHeight = originalSpriteTexture.height;

		// A fresh ARGB32 texture with no mipmaps, so the pixels written below are the only level.
		maskedSpriteTexture = new Texture2D(textureWidth, textureHeight, TextureFormat.ARGB32, false);

		// Unity's GetPixels needs Read/Write enabled on the source texture.
		pix = originalSprite.texture.GetPixels (0, 0, textureWidth, textureHeight);

		for (int z = 0; z < pix.Length; z++) {
			// Unity's Color equality allows tiny float differences. Matching pixels keep their
			// RGB, and only their alpha is set to 0.
			if (pix [z] == new Color (0.7647059f, 0.9137255f, 0.9843137f, 1)) {
				pix [z].a = 0;
			}
		}
		maskedSpriteTexture.SetPixels (pix);
		maskedSpriteTexture.Apply ();

		if (this.gameObject.tag != "s") {
			// The new sprite keeps the original rect and a centered pivot. The tag only selects
			// the pixels per unit (27, or 100 for "s"), which sets the sprite's size in the world.
			GetComponent<SpriteRenderer> ().sprite = Sprite.Create (maskedSpriteTexture, originalSprite.rect, new Vector2 (0.5f, 0.5f), 27f);

		}
		if (this.gameObject.tag == "s") {
			GetComponent<SpriteRenderer> ().sprite = Sprite.Create (maskedSpriteTexture, originalSprite.rect, new Vector2 (0.5f, 0.5f), 100f);
		}
	}
	void Update(){

	}

	public void FirstTime(){

		int textureSize = maskedSpriteTexture.width * maskedSpriteTexture.height;
		Color[] colorArray = new Color[textureSize];

		colorArray = maskedSpriteTexture.GetPixels (0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);

		for (int i = 0; i < colorArray.Length; i++) {

			// Color.black has alpha 1, so black pixels that are partly transparent are cleared
			// too.
			if (colorArray [i] != Color.black) {
				
				colorArray [i].a = 0;
			}
		}

		// Apply uploads the edited pixels, and until then the renderer keeps showing the old ones.
		maskedSpriteTexture.SetPixels( 0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height, colorArray);
		maskedSpriteTexture.Apply();
	}

	/// <summary>
	/// Reads every pixel of the masked texture, visits each non-black one, then writes the whole
	/// array back and uploads it.
	/// </summary>
	public void CompleteColor(){
		
		int textureSize = maskedSpriteTexture.width * maskedSpriteTexture.height;
		Color[] colorArray = new Color[textureSize];

		colorArray = maskedSpriteTexture.GetPixels (0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);

		for (int i = 0; i < colorArray.Length; i++) {
			if (colorArray [i] != Color.black) {
			
				if (colorArray [i] == new Color (1f, 0.9411765f, 0f, 0)) {
				}
			} 
		}
		maskedSpriteTexture.SetPixels( 0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height, colorArray);
		maskedSpriteTexture.Apply();
	}
}
