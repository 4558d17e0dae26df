/*
 * Turns the renderer's sprite into a paintable copy. Awake chooses the source sprite: a Resources
 * sprite built from AppControllerNew's mode and name, a saved design, or the sprite already
 * assigned. It copies that sprite into maskedSpriteTexture, and FirstTime then blanks every pixel
 * that is not black, so only the outlines show. Update turns touches into PaintIt calls: taps
 * paint once, and drags paint interpolated points along the segment from the last pointer position
 * to the current one. PaintIt maps a screen point into texture pixels and, wherever the brush is
 * opaque, writes the shared colour or makes the pixel transparent in remover mode, leaving black
 * outline pixels as they are.
 */
using UnityEngine;

public class newColoring33 : MonoBehaviour
{

	public bool blankPage;
	public bool updateDesign;

	public Texture2D brushTexture;
	public WORK_ON workOn;
	public enum ACTION { APPEAR, DISAPPEAR }

	public ACTION action = ACTION.DISAPPEAR;
	public int stepSize = 1;

	Color color = new Color(0f, 0f, 0f, 0f);

	int count;
	public Texture2D originalSpriteTexture;
	public bool thisItemSelected;
	Color colorPixel;

	Vector2 targetRectPosition_BottomLeft;
	Vector2 touchPos;
	Color spritecolor;

	float newAlphaVelue;
	[HideInInspector]
	public Color[] pix;
	private Texture2D nugTexture;

	public bool isColor;
	public Color[] colorValue;

	private Sprite tempSprite;

	public bool isshine;
	float myTime;
	public static bool matchingDone;

	void Awake()
	{
		// Every coloring page that wakes resets the shared brush colour to blue and sets the
		// flood-fill flag.
		AppControllerNew.c = Color.blue;
		AppControllerNew.isFloodFIll = true;
		if (!updateDesign)
		{
			print("yess");

			// With blankPage set and updateDesign off, the sprite already on the renderer is used
			// unchanged.
			if (!blankPage)
			{
				// The resource path is selectMod concatenated directly with spriteToLoad; no
				// separator is added here.
				GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(AppControllerNew.selectMod + AppControllerNew.spriteToLoad);
			}
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = AppControllerNew.saveDesignLoad;
		}
		// originalSpriteTexture is captured while the renderer still holds the untouched sprite,
		// because PaintIt reads outline and fill pixels from it.
		tempSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = tempSprite.texture;
		burshWork();

		// CreateDummySprite must run before FirstTime, because FirstTime writes into the
		// maskedSpriteTexture that CreateDummySprite creates.
		CreateDummySprite();
		FirstTime();

		switch (action)
		{
			case ACTION.APPEAR:
				newAlphaVelue = 1.0f;
				break;
			case ACTION.DISAPPEAR:
				newAlphaVelue = 0.0f;
				break;
		}
	}

	/// <summary>
	/// Creates maskedSpriteTexture as an RGBA32 copy of the current sprite's texture with no
	/// mipmaps, and swaps in a sprite over it that reuses the original rect, has a centred pivot
	/// and uses 100 pixels per unit.
	/// </summary>
	public void CreateDummySprite()
	{
		originalSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = GetComponent<SpriteRenderer>().sprite.texture;

		int width = originalSpriteTexture.width;
		int height = originalSpriteTexture.height;

		maskedSpriteTexture = new Texture2D(width, height, TextureFormat.RGBA32, false);
		// Reads the full texture, so the source texture must be readable, as GetPixels requires.
		pix = originalSprite.texture.GetPixels(0, 0, width, height);
		for (int i = 0; i < pix.Length; i++)
		{
			// Opaque black is turned near-white here, but FirstTime rewrites every pixel from the
			// source straight afterwards, which restores the black outlines.
			if (pix[i].a != 0.0f && pix[i] == Color.black)
				pix[i] = new Color(0.996f, 0.996f, 0.996f, 1f);
		}

		maskedSpriteTexture.SetPixels(pix);
		maskedSpriteTexture.Apply();

		GetComponent<SpriteRenderer>().sprite = Sprite.Create(maskedSpriteTexture, originalSprite.rect, new Vector2(0.5f, 0.5f), 100.0f);
	}

	void Update()
	{
		if (Utility.isTouched())
		{
			// All touch input is ignored while AppControllerNew._isDialog is set.
			if (!AppControllerNew._isDialog)
			{
				touchPos = Utility.getPositionVector2();
				// On touch start, paints once at the pointer if this object's own collider is
				// among those under the touch.
				if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && !detected)
				{
					// The overlap test uses the world-space touchPos, while PaintIt receives
					// Input.mousePosition in screen pixels.
					Collider2D[] col = Physics2D.OverlapPointAll(touchPos);
					for (int i = 0; i < col.Length; i++)
					{
						if (col[i] == this.GetComponent<Collider2D>())
						{
							PaintIt(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
							detected = true;
							break;
						}
					}
				}

				// Drag painting needs workOn set to DRAG.
				if (((Utility.getTouched_Phase2D(0) == TouchPhase.Moved && workOn == WORK_ON.DRAG)))
				{
					Collider2D[] col1 = Physics2D.OverlapPointAll(touchPos);
					for (int i = 0; i < col1.Length; i++)
					{
						// && binds tighter than ||, so this reads as (hit and thisItemSelected) or
						// (hit and isRemover).
						if (col1[i] == this.GetComponent<Collider2D>() && thisItemSelected || col1[i] == this.GetComponent<Collider2D>() && AppControllerNew.isRemover)
						{
							// The first moved frame of a stroke only paints and records the start
							// point; later frames fill the gap from that point.
							if (started)
							{
								float amountInY = Input.mousePosition.y - lastTouchMovePosition.y;
								float amountInX = Input.mousePosition.x - lastTouchMovePosition.x;

								// The slope is computed before the vertical check; a zero
								// amountInX gives an infinite or NaN float, which the vertical
								// branch never reads.
								float slope = amountInY / amountInX;
								float constant = Input.mousePosition.y - slope * Input.mousePosition.x;

								// For a vertical segment, the ends are swapped so that y3 is the
								// lower one, then a point is painted every stepSize pixels upward
								// at a fixed x.
								if (amountInX == 0)
								{
									float x3 = lastTouchMovePosition.x;
									float y3 = lastTouchMovePosition.y;

									float x4 = Input.mousePosition.x;
									float y4 = Input.mousePosition.y;

									if (y3 > y4)
									{
										x4 = lastTouchMovePosition.x;
										y4 = lastTouchMovePosition.y;

										x3 = Input.mousePosition.x;
										y3 = Input.mousePosition.y;
									}

									PaintIt(new Vector2(x3, y3));

									float x = x3;

									// The bounds are truncated to int; if the end lies within
									// stepSize of the start, only the start point is painted.
									for (int y = (int)y3 + stepSize; y <= (int)y4; y = y + stepSize)
									{
										PaintIt(new Vector2(x, y));
									}
								}
								else if (slope > -1.0f && slope < 1.0f)
								{
									// Shallow segment (|slope| < 1): steps in x from left to right
									// and takes y from the line. For example, (100,100) to
									// (110,103) with stepSize 1 gives slope 0.3 and constant 70,
									// so it paints x 101 to 110 at y 100.3 to 103.
									float x1 = lastTouchMovePosition.x;
									float y1 = lastTouchMovePosition.y;

									float x2 = Input.mousePosition.x;
									float y2 = Input.mousePosition.y;

									if (x1 > x2)
									{
										x2 = lastTouchMovePosition.x;
										y2 = lastTouchMovePosition.y;

										x1 = Input.mousePosition.x;
										y1 = Input.mousePosition.y;
									}

									PaintIt(new Vector2(x1, y1));

									float y = y1;

									for (int x = (int)x1 + stepSize; x <= (int)x2; x = x + stepSize)
									{
										y = slope * x + constant;
										PaintIt(new Vector2(x, y));
									}
								}
								else
								{
									// Steep segment: steps in y upward and advances x by
									// stepSize/slope each step; for example, slope 4 moves x 0.25
									// per pixel of y.
									float x1 = lastTouchMovePosition.x;
									float y1 = lastTouchMovePosition.y;

									float x2 = Input.mousePosition.x;
									float y2 = Input.mousePosition.y;

									if (y1 > y2)
									{
										x2 = lastTouchMovePosition.x;
										y2 = lastTouchMovePosition.y;

										x1 = Input.mousePosition.x;
										y1 = Input.mousePosition.y;
									}

									PaintIt(new Vector2(x1, y1));

									float x = x1;

									for (int y = (int)y1 + stepSize; y <= (int)y2; y = y + stepSize)
									{
										x += 1.0f / slope * stepSize;
										PaintIt(new Vector2(x, y));
									}
								}

								// The current pointer becomes the start of the next frame's
								// segment.
								lastTouchMovePosition = Input.mousePosition;

								maskedSpriteTexture.Apply();
							}
							else
							{
								started = true;
								lastTouchMovePosition = Input.mousePosition;

								PaintIt(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
							}

							detected = true;
							break;
						}
					}
				}
				else
				{
					// The stroke resets when the touch ends or is cancelled, even if a frame held
					// still cleared detected; otherwise detected is just cleared.
					if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
					{
						started = false;
						detected = false;
					}
					else
					{
						detected = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Set when this object handled the touch; the tap branch in Update only fires while it is
	/// false.
	/// </summary>
	bool detected;

	/// <summary>
	/// Assigned in CreateDummySprite to the sprite shown before masking.
	/// </summary>
	public Sprite originalSprite;
	/// <summary>
	/// The texture that painting writes into and the renderer displays.
	/// </summary>
	[HideInInspector]
	public Texture2D maskedSpriteTexture;
	private Vector2 transformPixelPosition;
	int t;

	/// <summary>
	/// Maps a screen point into texture pixels and paints one brush stamp there, only in APPEAR
	/// mode.
	/// </summary>
	public void PaintIt(Vector2 touchPos)
	{
		// The object's centre in screen pixels anchors the mapping; the bottom-left of the texture
		// rect is that centre minus half the size given by getMWidth and getMHeight.
		Vector3 worldPosToScreen = Camera.main.WorldToScreenPoint(transform.localPosition);

		transformPixelPosition = new Vector2(worldPosToScreen.x, worldPosToScreen.y);
		targetRectPosition_BottomLeft = new Vector2(transformPixelPosition.x - AppControllerNew.getMWidth(maskedSpriteTexture.width) / 2,
			transformPixelPosition.y - AppControllerNew.getMHeight(maskedSpriteTexture.height) / 2);

		Vector2 positionInRect;

		switch (action)
		{
			case ACTION.APPEAR:
				Vector2 scaleUp;
				// Divides the offset from the centre by localScale.y on both axes to undo the
				// scaling; for example, centre x 500, touch x 600 and scale 2 give 550.
				scaleUp = new Vector2((touchPos.x - transformPixelPosition.x) / (transform.localScale.y) + transformPixelPosition.x,
					(touchPos.y - transformPixelPosition.y) / (transform.localScale.y) + transformPixelPosition.y);

				positionInRect = new Vector2(scaleUp.x - targetRectPosition_BottomLeft.x, scaleUp.y - targetRectPosition_BottomLeft.y);

				// getRWidth and getRHeight convert the rect offset into texture pixels, and the
				// brush is centred on that point.
				Vector2 brushStart = new Vector2(
					AppControllerNew.getRWidth(positionInRect.x) - brushTexture.width / 2,
					AppControllerNew.getRHeight(positionInRect.y) - brushTexture.height / 2);

				Vector2 brushEnd = new Vector2(
					AppControllerNew.getRWidth(positionInRect.x) + brushTexture.width / 2,
					AppControllerNew.getRHeight(positionInRect.y) + brushTexture.height / 2);

				// Clamp(v, 0, v) only raises negatives to 0, and Clamp(v, v, limit) only caps at
				// the texture size. brushStartx and brushStarty record how much of the brush was
				// cut off. For example, a 64-wide brush centred at x 10 starts at -22, giving sX
				// 0, brushStartx 22 and width 42.
				int sX = Mathf.RoundToInt(Mathf.Clamp(brushStart.x, 0, brushStart.x));
				int sY = Mathf.RoundToInt(Mathf.Clamp(brushStart.y, 0, brushStart.y));
				int eX = Mathf.RoundToInt(Mathf.Clamp(brushEnd.x, brushEnd.x, originalSpriteTexture.width));
				int eY = Mathf.RoundToInt(Mathf.Clamp(brushEnd.y, brushEnd.y, originalSpriteTexture.height));

				int brushStartx = sX - Mathf.RoundToInt(brushStart.x);
				int brushStarty = sY - Mathf.RoundToInt(brushStart.y);

				Color nullPixel = new Color(0.996f, 0.996f, 0.996f, 0f);

				int width = eX - sX;
				int height = eY - sY;

				// A brush lying wholly past the right or top edge yields a negative width or
				// height, and nothing is painted.
				if (width >= 0 && height >= 0)
				{
					int size = width * height;
					Color[] Painted = new Color[size];

					// In remover mode, non-black pixels are taken from the source with alpha 0 and
					// black outline pixels are copied as they are; both isColor branches give the
					// same result.
					if (AppControllerNew.isRemover)
					{

						if (!isColor)
						{
							Painted = originalSpriteTexture.GetPixels(sX, sY, width, height);
							for (int i = 0; i < Painted.Length; i++)
							{
								if (Painted[i] != Color.black)
									Painted[i].a = 0f;
							}
						}
						else
						{
							Painted = originalSpriteTexture.GetPixels(sX, sY, width, height);
							for (int i = 0; i < Painted.Length; i++)
							{
								if (Painted[i] != Color.black)
									Painted[i].a = 0f;


							}
						}


					}
					else
					{
						// Non-black pixels take the shared colour AppControllerNew.c, and the
						// isColor and plain branches give the same pixels here because isRemover
						// is already false.
						if (isColor)
						{

							Painted = originalSpriteTexture.GetPixels(sX, sY, width, height);
							for (int i = 0; i < Painted.Length; i++)
							{
								// In isColor mode too, black outline pixels keep their colour.
								if (Painted[i] != Color.black)
									Painted[i] = AppControllerNew.c;

							}


						}
						else
						{


							Painted = originalSpriteTexture.GetPixels(sX, sY, width, height);

							for (int i = 0; i < Painted.Length; i++)
							{
								if (Painted[i] != Color.black)
								{
									if (!AppControllerNew.isRemover)
										Painted[i] = AppControllerNew.c;
								}


							}
						}
					}

					// Where the brush pixel's alpha is exactly 0, the current masked pixel is
					// kept, so the brush shape bounds the stroke and any partial alpha counts as
					// paint.
					Color[] curColors = maskedSpriteTexture.GetPixels(sX, sY, width, height);
					Color[] brushColor = brushTexture.GetPixels(brushStartx, brushStarty, width, height);

					for (int i = 0; i < Painted.Length; i++)
					{
						if (brushColor[i].a == 0)
						{
							Painted[i] = curColors[i];
						}
					}

					maskedSpriteTexture.SetPixels(sX, sY, width, height, Painted);
					maskedSpriteTexture.Apply();
				}

				break;
			case ACTION.DISAPPEAR:
				// DISAPPEAR mode paints nothing.
				break;
			default:
				break;
		}
	}
	public enum WORK_ON { CLICK, DRAG }

	/// <summary>
	/// Resets maskedSpriteTexture to a blank page by copying the source, keeping black pixels and
	/// replacing every other pixel with transparent near-white.
	/// </summary>
	public void FirstTime()
	{
		Color nullPixel = new Color(0.996f, 0.996f, 0.996f, 0f);
		int size = maskedSpriteTexture.width * maskedSpriteTexture.height;
		Color[] Painted = new Color[size];

		Color[] curColors = maskedSpriteTexture.GetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);

		Painted = originalSpriteTexture.GetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height);
		for (int i = 0; i < Painted.Length; i++)
		{
			if (Painted[i] != Color.black)
				Painted[i] = nullPixel;
		}

		maskedSpriteTexture.SetPixels(0, 0, maskedSpriteTexture.width, maskedSpriteTexture.height, Painted);
		maskedSpriteTexture.Apply();
	}
	private Color[] brushTextureColor1D;
	private Color[,] brushTextureColor;

	/// <summary>
	/// Copies the brush pixels, which GetPixels returns row by row from the bottom, into an [x, y]
	/// array; on a 64-wide brush, index 130 lands at [2, 2].
	/// </summary>
	public void burshWork()
	{
		brushTextureColor1D = brushTexture.GetPixels();
		brushTextureColor = new Color[brushTexture.width, brushTexture.height];
		for (int y = 0; y < brushTexture.height; y++)
		{
			for (int x = 0; x < brushTexture.width; x++)
			{
				brushTextureColor[x, y] = brushTextureColor1D[y * brushTexture.width + x];
			}
		}
	}

	/// <summary>
	/// Screen position ending the last stroke segment; started records whether a drag has set it
	/// since the last Ended or Canceled phase.
	/// </summary>
	private Vector3 lastTouchMovePosition;
	private bool started;

}
