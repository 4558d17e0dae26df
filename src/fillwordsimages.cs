/*
 * Serializable holder for an Image array, so it can be edited in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class fillwordsimages {
     public Image[] images;
}
