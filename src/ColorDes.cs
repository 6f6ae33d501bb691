/*
 * Static color helpers: one raises alpha by half when it is below full, and the others test
 * whether two colors are close by the RGB length of their difference, ignoring alpha.
 */
using UnityEngine;

public class ColorDes : MonoBehaviour {

	public Color a;
	public Color b;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static Color ColorFaceUp(Color input)
	{
		Color colorCheck = input;
		if(colorCheck.a <1)
		{
			// Example: an alpha of 0.7 becomes 1.2, since this method does not clamp the sum.
			colorCheck.a = colorCheck.a + 0.5f;
		}
		return colorCheck;
	}

	public static bool Compare(Color x, Color y)
	{
		Color z = x-y;
		// Example: (1,0,0) against (0.95,0.05,0) gives a length of about 0.071, so the result is
		// true.
		if(new Vector3(z.r, z.g, z.b).magnitude< 0.1f){
			return true;
		}
		else{
			return false;
		}
	}


	public static bool CompareValue(Color x, Color y, float f)
	{
		Color z = x-y;
		if(new Vector3(z.r, z.g, z.b).magnitude<f){
			return true;
		}
		else{
			return false;
		}
	}
}
