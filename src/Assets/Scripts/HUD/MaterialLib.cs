/*
 * Gives global access through C to four shaders set in the Inspector.
 */
using UnityEngine;

public class MaterialLib : MonoBehaviour 
{
	public static MaterialLib C;

	public Shader OnMobileVertex;

	public Shader OnNonColor;
	public Shader OnMixColor;
	public Shader OnAddColor;

	// Use this for initialization
	void Awake () 
	{
		C = this;
	}

}
