/*
 * Makes a sprite paintable by showing a same-sized writable mask texture and reading the sprite's
 * own texture as the reference. Awake chooses the sprite, caches the brush, builds the mask sprite
 * and then rewrites the mask so only black reference pixels stay visible. Update hit-tests touches
 * on this collider and, in DRAG mode, joins successive pointer positions with evenly spaced
 * stamps. PaintIt turns each screen point into mask pixels, clips the brush rectangle to the
 * texture and blends colored, erased or kept pixels into the mask.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class newColoring1 : MonoBehaviour
{
	public bool blankPage;
	public bool updateDesign;
	public Texture2D brushTexture;
	public enum ACTION
	{
		APPEAR,
		DISAPPEAR
	}

	public enum WORK_ON
	{
		CLICK,
		DRAG
	}

	public WORK_ON workOn;
	int count = 0;
	/// <summary>
	/// Drawing happens only in APPEAR; in DISAPPEAR, PaintIt computes positions but writes nothing.
	/// </summary>
	public ACTION action = ACTION.DISAPPEAR;
	/// <summary>
	/// Screen-pixel spacing between stamps along a drag segment; a value of zero or less stops the
	/// stepping loops from advancing.
	/// </summary>
	public int stepSize = 1;
	public Texture2D originalSpriteTexture;
	/// <summary>
	/// A drag paints only when this is set or AppControllerNew.isRemover is on; a single tap does
	/// not check it.
	/// </summary>
	public bool thisItemSelected;
	Color colorPixel;
	Vector2 targetRectPosition_BottomLeft;
	Vector2 touchPos;
	Color spritecolor;
	Color color = new Color(0, 0, 0, 0);
	float newAlphaVelue;

	[HideInInspector]
	public Color[] pix;
	Texture2D nugTexture;
	public bool isColor;
	public Color[] colorValue;
	Sprite tempSprite;
	public bool isshine;
	float myTime;
	public static bool matchingDone;

	/// <summary>
	/// Where the previous stamp of the current drag landed; the next Moved frame starts its segment
	/// here.
	/// </summary>
	private Vector3 lastTouchMovePosition;
	/// <summary>
	/// Marks that the current drag already has a first stamp; reset when the touch ends or is
	/// cancelled.
	/// </summary>
	private bool started;

	private Color[] brushTextureColor1D;
	private Color[,] brushTextureColor;
	
	/// <summary>
	/// Set after a touch on this collider has painted, so the Began branch does not stamp again
	/// while it stays set.
	/// </summary>
	private bool detected;
	[HideInInspector]
	public Texture2D maskedSpriteTexture;
	public Sprite originalSprite;

	Vector2 transformPixelPosition;
	int t;
	/// <summary>
	/// CreateDummySprite must run before FirstTime, since it creates maskedSpriteTexture, and both
	/// need the sprite chosen here and its cached texture.
	/// </summary>
	void Awake()
	{
		// Shared static settings are reset whenever one of these objects wakes.
		AppControllerNew.c = Color.blue;
		AppControllerNew.isFloodFIll = true;
		// updateDesign shows the saved design sprite; otherwise a resource named by selectMod plus
		// spriteToLoad replaces the sprite, unless blankPage leaves the renderer's sprite as it
		// is.
		if (!updateDesign)
		{
			print("yess");
			if (!blankPage)
			{
				GetComponent<SpriteRenderer>().sprite =
					Resources.Load<Sprite>(AppControllerNew.selectMod + AppControllerNew.spriteToLoad);
			}
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = AppControllerNew.saveDesignLoad;
		}
		tempSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = tempSprite.texture;
		burshWork();
		CreateDummySprite();
		FirstTime();
		switch (action)
		{

			case ACTION.APPEAR:
				newAlphaVelue = 1;
				break;

			case ACTION.DISAPPEAR:
				newAlphaVelue = 0;
				break;
		}

	}

	/// <summary>
	/// Creates an ARGB32 texture the size of the current sprite's texture, copies its pixels, and
	/// replaces the shown sprite with one built on the copy, using the original rect, a centered
	/// pivot and 100 pixels per unit.
	/// </summary>
	public void CreateDummySprite()
	{
		originalSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;
		{
			//pixel width of the sprite 
			int pixelWidth = originalSpriteTexture.width;

			//pixel height of the sprite 
			int pixelHeight = originalSpriteTexture.height;


			maskedSpriteTexture = new Texture2D(pixelWidth, pixelHeight, TextureFormat.ARGB32, false);

			//copy the texture pixels from the original sprite texture 
			pix = originalSprite.texture.GetPixels(0, 0, pixelWidth, pixelHeight);
			for (int i = 0; i < pix.Length; i++)
			{
				// Only opaque black pixels are replaced with the fixed color below; every other
				// pixel is copied as it is. FirstTime later rewrites every mask pixel anyway.
				if (pix[i].a != 0 && pix[i] == Color.black)
				{
					pix[i] = new Color(255 , 255 , 0, 1);
				}
			}

			//set them to the new sprite texture
			maskedSpriteTexture.SetPixels(pix);
			
			//save everything
			maskedSpriteTexture.Apply();

			//create a sprite from the texture
			GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture,
				originalSprite.rect, new Vector2(0.5f, 0.5f), 100);
		}
	}
	/// <summary>
	/// Acts only while a touch is down and no dialog is open. Began on this collider stamps once;
	/// Moved in DRAG mode draws a stroke joined to the last stamp.
	/// </summary>
	void Update()
	{
		if (Utility.isTouched() && !AppControllerNew._isDialog )
		{
			touchPos = Utility.getPositionVector2();
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && !detected)
            {
				// Only this object's own collider counts among everything found under the point.
				Collider2D[] objectsHit = Physics2D.OverlapPointAll(touchPos);
				for (int t = 0; t < objectsHit.Length; t++)
				{
					if (objectsHit[t] == this.GetComponent<Collider2D>())
					{
						// The stamp position comes from Input.mousePosition in screen pixels, not
						// from touchPos, which served the hit test.
						PaintIt(
							new Vector2(
								Input.mousePosition.x,
								Input.mousePosition.y));
						detected = true;
						break;
					}
				}
			}
			if (Utility.getTouched_Phase2D(0) == TouchPhase.Moved && workOn == WORK_ON.DRAG)
			{
				Collider2D[] objectsHit = Physics2D.OverlapPointAll(touchPos);
				for (int t = 0; t < objectsHit.Length; t++)
				{
					// Because && binds before ||, this means: the hit is this collider and either
					// thisItemSelected or remover mode is set.
					if (objectsHit[t] == GetComponent<Collider2D>() && thisItemSelected == true ||
					    objectsHit[t] == GetComponent<Collider2D>() && AppControllerNew.isRemover == true)
					{
						if (started)
						{
							// The segment from the last stamp to the pointer is walked along its
							// longer axis in steps of stepSize, so fast moves still leave a
							// continuous stroke.
							float yDiff = Input.mousePosition.y - lastTouchMovePosition.y;
							float xDiff = Input.mousePosition.x - lastTouchMovePosition.x;


							float slope = yDiff /
							              xDiff;

							// Slope and Cval form the line y = slope * x + Cval through the
							// pointer, which the shallow case uses for y.
							float Cval = Input.mousePosition.y - (slope) * Input.mousePosition.x;


							// A purely vertical move walks y upward from the lower endpoint at a
							// fixed x.
							if (xDiff == 0)
							{
								float sx1, sx2, sy1, sy2;
								sx1 = lastTouchMovePosition.x;
								sy1 = lastTouchMovePosition.y;
								sx2 = Input.mousePosition.x;
								sy2 = Input.mousePosition.y;
								if (sy1 > sy2)
								{
									sx2 = lastTouchMovePosition.x;
									sy2 = lastTouchMovePosition.y;
									sx1 = Input.mousePosition.x;
									sy1 = Input.mousePosition.y;
								}

								PaintIt(
									new Vector2(
										sx1,
										sy1));

								float fTempx = sx1;
								// Example: from y 50 to y 53 with stepSize 1, stamps fall at 50,
								// 51, 52 and 53.
								for (int ySlider = (int) sy1 + stepSize; ySlider <= (int) sy2; ySlider += stepSize)
								{
									PaintIt(
										new Vector2(
											fTempx,
											ySlider));
								}
							}
							else if (slope > -1 && slope < 1)
							{
								// Shallow case: the endpoints are ordered by x and each x step
								// takes y from the line. Example: from (0,0) to (8,2) the slope is
								// 0.25, so x 4 gives y 1.
								float sx1, sx2, sy1, sy2;
								sx1 = lastTouchMovePosition.x;
								sy1 = lastTouchMovePosition.y;
								sx2 = Input.mousePosition.x;
								sy2 = Input.mousePosition.y;
								if (sx1 > sx2)
								{
									sx2 = lastTouchMovePosition.x;
									sy2 = lastTouchMovePosition.y;
									sx1 = Input.mousePosition.x;
									sy1 = Input.mousePosition.y;
								}

								PaintIt(
									new Vector2(
										sx1,
										sy1));

								float ySlider = sy1;
								for (int fTempx = (int) sx1 + stepSize; fTempx <= (int) sx2; fTempx += stepSize)
								{
									ySlider = slope * fTempx + Cval;
									PaintIt(
										new Vector2(
											fTempx,
											ySlider));
								}
							}
							else
							{
								// Steep case: the endpoints are ordered by y and x advances
								// stepSize / slope per step. Example: from (0,0) to (1,4) the
								// slope is 4, so x grows 0.25 per pixel of y.
								float sx1, sx2, sy1, sy2;
								sx1 = lastTouchMovePosition.x;
								sy1 = lastTouchMovePosition.y;
								sx2 = Input.mousePosition.x;
								sy2 = Input.mousePosition.y;
								if (sy1 > sy2)
								{
									sx2 = lastTouchMovePosition.x;
									sy2 = lastTouchMovePosition.y;
									sx1 = Input.mousePosition.x;
									sy1 = Input.mousePosition.y;
								}

								PaintIt(
									new Vector2(
										sx1,
										sy1));

								float fTempx = sx1;
								for (int ySlider = (int) sy1 + stepSize; ySlider <= (int) sy2; ySlider += stepSize)
								{
									fTempx += (1 / slope) * stepSize;
									PaintIt(
										new Vector2(
											fTempx,
											ySlider));
								}
							}

							// The end of this segment becomes the start of the next, so frames
							// chain into one stroke.
							lastTouchMovePosition = Input.mousePosition;

							maskedSpriteTexture.Apply();
						}
						else
						{
							// The first Moved frame only stamps and stores the pointer, since
							// there is no earlier point to join.
							started = true;
							lastTouchMovePosition = Input.mousePosition;

							PaintIt(
								new Vector2(
									Input.mousePosition.x,
									Input.mousePosition.y));
						}
						detected = true;


						break;
					}
				}
			}
			else if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
			{
				// Both flags are cleared so the next touch starts a fresh stroke rather than
				// connecting to this one.
				if (detected || started)
				{
					if (detected || started)
					{
						started = false;
						detected = false;
					}
				}
			}
			else
			{
				// Because this else belongs to the Moved test, it also runs on Began and
				// Stationary frames and on Moved frames when workOn is CLICK.
				detected = false;
			}

		}
	}

	/// <summary>
	/// Applies one brush stamp, centered on a screen point, to maskedSpriteTexture and uploads the
	/// result.
	/// </summary>
	public void PaintIt(Vector2 touchPos)
	{

		// The sprite's screen center is taken from its localPosition; half the mask size, as
		// converted by getMWidth and getMHeight, is subtracted to get the bottom-left corner.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.localPosition);

		transformPixelPosition = new Vector2(screenPos.x, screenPos.y); //screen pixel position o the sprite

		targetRectPosition_BottomLeft =
				new Vector2((transformPixelPosition.x - AppControllerNew.getMWidth(maskedSpriteTexture.width) / 2),
					(transformPixelPosition.y - AppControllerNew.getMHeight(maskedSpriteTexture.height) / 2)
				); //Do some calculation to find the left bottom position of your texture  
		Vector2 scaled_touchPos;
		Vector2 touchPixelPosition;


		switch (action)
		{
			case ACTION.DISAPPEAR:
				break;
			case ACTION.APPEAR:

				// Offsets from the center are divided by localScale.y on both axes. Example:
				// center y 300, touch y 400 and scale 4 give 325.
				scaled_touchPos = new Vector2((((touchPos.x - transformPixelPosition.x) / transform.localScale.y) +
				                               transformPixelPosition.x),
					(((touchPos.y - transformPixelPosition.y) / transform.localScale.y) + transformPixelPosition.y));


				touchPixelPosition = new Vector2(scaled_touchPos.x - targetRectPosition_BottomLeft.x,
					scaled_touchPos.y - targetRectPosition_BottomLeft.y);




				// The brush rectangle is centered on the touch after getRWidth and getRHeight
				// convert it into texture pixels.
				Vector2
					centerPixel_Start =
						new Vector2((AppControllerNew.getRWidth(touchPixelPosition.x) - brushTexture.width / 2),
							(AppControllerNew.getRHeight(touchPixelPosition.y) - brushTexture.height / 2)
						);

				Vector2
					centerPixel_End =
						new Vector2((AppControllerNew.getRWidth(touchPixelPosition.x) + brushTexture.width / 2),
							(AppControllerNew.getRHeight(touchPixelPosition.y) + brushTexture.height / 2)
						);



				// The start clamps only raise negatives to 0, and the end clamps only cap at the
				// texture size. Example: a 20-pixel brush at y 5 gives start -5, clamped to 0, and
				// end 15, so _h is 15.
				int with_cent_start = Mathf.RoundToInt(
					Mathf.Clamp(centerPixel_Start.x, 0, centerPixel_Start.x));

				int hight_cen_start = Mathf.RoundToInt(
					Mathf.Clamp(centerPixel_Start.y, 0, centerPixel_Start.y));


				int with_cent_end = Mathf.RoundToInt(
					Mathf.Clamp(centerPixel_End.x, centerPixel_End.x, originalSpriteTexture.width ));

				int hight_cen_end = Mathf.RoundToInt(
					Mathf.Clamp(centerPixel_End.y, centerPixel_End.y, originalSpriteTexture.height ));

				// The brush rows and columns lost at the bottom and left edges; in the example
				// above pixHeight is 5, so brush reading starts at row 5.
				int pixWidth = with_cent_start - Mathf.RoundToInt(centerPixel_Start.x);
				int pixHeight =
					hight_cen_start - Mathf.RoundToInt(
						centerPixel_Start.y);

				Color myColor = new Color(254 / 255f, 254 / 255f, 254 / 255f, 0);

				int _w = with_cent_end - with_cent_start;
				int _h = hight_cen_end - hight_cen_start;

				// A stamp wholly beyond the right or top edge gives a negative size and is
				// dropped. Example: height 128, a 20-pixel brush at y 150 gives start 140 and end
				// 128, so _h is -12.
				if (_w >= 0 && _h >= 0)
				{
					int totalSize = _w * _h;
					Color[] paintColor = new Color[totalSize];

					// All branches read the reference pixels under the stamp and leave black ones
					// untouched. In remover mode the rest get alpha 0; otherwise they take the
					// value in AppControllerNew.c.
					if (AppControllerNew.isRemover)
					{

						if (isColor == false)
						{

							paintColor = originalSpriteTexture.GetPixels(with_cent_start,
								hight_cen_start,
								_w, _h);

							for (int i = 0; i < paintColor.Length; i++)
							{
								
									if (paintColor[i] != Color.black)
									{
										paintColor[i].a = 0;
									}
									
							
							}
						}
						else
						{
							paintColor = originalSpriteTexture.GetPixels(with_cent_start,
								hight_cen_start,
								_w, _h);

							for (int i = 0; i < paintColor.Length; i++)
							{
								if (paintColor[i] != Color.black)
								{
									paintColor[i].a = 0;
								}
							}
						}
					}
					else
					{
						if (isColor)
						{
							paintColor = originalSpriteTexture.GetPixels(with_cent_start,
								hight_cen_start,
								_w, _h);

							for (int i = 0; i < paintColor.Length; i++)
							{
								if (paintColor[i] != Color.black)
								{
									paintColor[i] = AppControllerNew.c;
								}
							}
						}
						else
						{
							paintColor = originalSpriteTexture.GetPixels(with_cent_start,
								hight_cen_start,
								_w, _h);

							for (int i = 0; i < paintColor.Length; i++)
							{
								if (paintColor[i] != Color.black)
								{
									if (AppControllerNew.isRemover == false)
									{
										paintColor[i] = AppControllerNew.c;
									}
								}
							}
						}
					}


					// The current mask under the stamp, kept so pixels outside the brush shape can
					// be restored.
					Color[] existingMaskColors = maskedSpriteTexture.GetPixels(with_cent_start,
						hight_cen_start, _w, _h);




					// The brush is read from the part left after clipping, so a stamp cut at the
					// left or bottom edge keeps its shape. Where the brush is transparent, the
					// existing mask is kept, so the stroke takes the brush's shape.
					Color[]
						sampleColors1 =
							brushTexture.GetPixels(pixWidth, pixHeight, _w, _h); //the sample texture colors

					//keep the existing mask where the sample brush is transparent



					for (int i = 0; i < paintColor.Length; i++)
					{
						// The three arrays share one _w by _h rectangle, so equal indexes refer to
						// the same pixel.
						if (sampleColors1[i].a == 0)
						{
							paintColor[i] = existingMaskColors[i];
						}

					}
					
					maskedSpriteTexture.SetPixels(with_cent_start, hight_cen_start, _w, _h,
						paintColor);

					//write it to the mask texture
					maskedSpriteTexture.Apply();
				}

				break;
		}
	}

	/// <summary>
	/// Rebuilds every mask pixel from the reference: black stays, and anything else becomes
	/// near-white with alpha 0, leaving only outlines visible. It replaces what CreateDummySprite
	/// wrote and assumes both textures have equal size.
	/// </summary>
	public void FirstTime()
	{
		Color newColor = new Color(254 / 255f, 254 / 255f, 254 / 255f, 0);
		//Take our width and height and set the size of our array so that it can hold all the pixels
		//we might need to change.
		int totalSize = maskedSpriteTexture.width * maskedSpriteTexture.height;
		Color[] paintColor = new Color[totalSize];
		//This is just a holder for our current texture pixels so that we know which ones
		//need to be altered and which ones don't need to be changed.

		//Fill this texture holder with our "mask" texture.
		Color[] myTextureColors =
			maskedSpriteTexture.GetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);
		paintColor = originalSpriteTexture.GetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);

		for (int i = 0; i < paintColor.Length; i++)
		{
			if (paintColor[i] != Color.black)
			{
				paintColor[i] = newColor;
			}

		}

		//Now set it all to the player's current mask!
		maskedSpriteTexture.SetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height, paintColor);

		//And write it!
		maskedSpriteTexture.Apply();
	}

	/// <summary>
	/// Arranges the brush pixels as a [x, y] grid from GetPixels' bottom-up rows. Example: with
	/// width 16, x 5 and y 1 come from index 21.
	/// </summary>
	public void burshWork()
	{
		brushTextureColor1D = brushTexture.GetPixels();
		brushTextureColor = new Color[brushTexture.width, brushTexture.height];
		for (int i = 0; i < brushTexture.height; i++)
		{
			for (int j = 0; j < brushTexture.width; j++)
			{
				brushTextureColor[j, i] = brushTextureColor1D[i * brushTexture.width + j];
			}
		}
	}
}
