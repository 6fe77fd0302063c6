using UnityEngine;

[ExecuteInEditMode]
public class _2DC_ShaderLerpDemo : MonoBehaviour {

	/*
	This is purely DEMO script added for demonstation on how animation curve (or another value) can be used to animate shader property at runtime.

	*/
	

	public Material mat;
	public string variable;
	public float Mul=1;
	public AnimationCurve anm;
	


	public float Speed=1f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Reads the curve at Time.time × Speed and scales the result by Mul. For example, Speed 2
		// and Mul 1 at 1.5 s reads the curve at 3.
		if(mat!=null)mat.SetFloat(variable,anm.Evaluate(Time.time*Speed)*Mul);
		
	}
}
