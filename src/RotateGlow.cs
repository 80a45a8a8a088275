/*
 * Scrolls the main texture offset diagonally by 0.1 per second on this object's own material
 * instance.
 */
using UnityEngine;

public class RotateGlow : MonoBehaviour {

	Material mat;

	Vector2	rate;
	Vector2 val;

	void Start()
	{
		mat = GetComponent<Renderer>().material;

		rate = new Vector2 (1f,1f);
		val = new Vector2 (0f,0f);
	}

	void Update()
	{
		val += rate * Time.deltaTime * 0.1f;

		mat.SetTextureOffset ("_MainTex", val);

	}
}
