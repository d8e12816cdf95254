/*
 * Stores and reads the knockout match number in PlayerPrefs under one key, defaulting to zero.
 */
using UnityEngine;

public class UFEGameConstants : MonoBehaviour
{


	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	public static void setKnockoutMatchNumber(int matchNo)
	{
		PlayerPrefs.SetInt("Knockout#", matchNo);
	}
	
	public static int getKnockoutMatchNumber()
	{
		return PlayerPrefs.GetInt("Knockout#", 0);
	}

}
