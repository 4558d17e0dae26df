/*
 * Reduces a resolution to an aspect ratio by finding the smallest whole denominator that makes the
 * ratio, rounded to two decimals, a whole number. Four overloads take ints or a Vector2, and two
 * of them can log the result.
 */
using System;
using UnityEngine;

public class AspectRatio : MonoBehaviour {

	public static Vector2 GetAspectRatio(int x, int y)
	{
		float ratio = (float)x / (float)y;
		int denominator = 0;
		// Tries denominators upward from 1: for 1920x1080 the ratio is 1.7778, and 8 gives 14.22
		// (no match) while 9 gives 16.00, so the result is (16, 9).
		while(true)
		{
			denominator++;
			if(Math.Round(ratio * denominator, 2) == Mathf.RoundToInt(ratio * denominator))
			{
				break;
			}
		}
		return new Vector2((float)Math.Round(ratio * denominator, 2), denominator);
	}

	public static Vector2 GetAspectRatio(Vector2 xy)
	{
		float ratio = xy.x / xy.y;
		int denominator = 0;
		while(true)
		{
			denominator++;
			if(Math.Round(ratio * denominator, 2) == Mathf.RoundToInt(ratio * denominator))
			{
				break;
			}
		}
		return new Vector2((float)Math.Round(ratio * denominator, 2), denominator);
	}
	
	public static Vector2 GetAspectRatio(int x, int y, bool debug)
	{
		float ratio = (float)x / (float)y;
		int denominator = 0;
		while(true)
		{
			denominator++;
			if(Math.Round(ratio * denominator, 2) == Mathf.RoundToInt(ratio * denominator))
			{
				break;
			}
		}
		if(debug)
		{
			// Logs the unrounded numerator, so it can show more digits than the returned value.
			Debug.Log("Aspect ratio is " + ratio * denominator + ":" + denominator + " (Resolution: " + x + "x" + y + ")");
		}
		return new Vector2((float)Math.Round(ratio * denominator, 2), denominator);
	}



	
	public static Vector2 GetAspectRatio(Vector2 xy, bool debug)
	{
		float ratio = xy.x / xy.y;
		int denominator = 0;
		while(true)
		{
			denominator++;
			if(Math.Round(ratio * denominator, 2) == Mathf.RoundToInt(ratio * denominator))
			{
				break;
			}
		}
		if(debug)
		{
			Debug.Log("Aspect ratio is " + ratio * denominator + ":" + denominator + " (Resolution: " + xy.x + "x" + xy.y + ")");
		}
		return new Vector2((float)Math.Round(ratio * denominator, 2), denominator);
	}




}
