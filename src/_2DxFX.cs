using UnityEngine;

public class _2DxFX : MonoBehaviour {

	

	/// <summary>
	/// Use this class to control all effects enabling or disabling 
	/// </summary>
	public static bool ActiveShadow=true;
	

}
