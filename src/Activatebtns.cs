/*
 * Turns on the assigned Btns object when EnableBtnz runs.
 */
using UnityEngine;

public class Activatebtns : MonoBehaviour {

	public GameObject Btns;
	void EnableBtnz()
	{
		Btns.SetActive(true);
	}
}
