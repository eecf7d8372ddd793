/*
 * Mirrors nine shader properties through public fields: Start seeds them from the shared material,
 * and LateUpdate writes them to the renderer's own material every frame, so animating the fields
 * drives the shader.
 */
using UnityEngine;
[ExecuteInEditMode]
public class VfxShaderValueAnimate : MonoBehaviour {

	Renderer _renderer;
	public Color _color;
	public Color _SecColor;
	public Color _ThirdColor;

	public float _RedIntensity;
	public float _GreenIntensity;
	public float _BlueIntensity;

	public Vector4 _RedOffset;
	public Vector4 _GreenOffset;
	public Vector4 _BlueOffset;


	/// <summary>
	/// Reading from sharedMaterial avoids creating a material copy at start.
	/// </summary>
	void Start () {
		_renderer = GetComponent<Renderer> ();
		_color  = _renderer.sharedMaterial.GetColor ("_Color");
		_SecColor = _renderer.sharedMaterial.GetColor ("_SecColor");
		_ThirdColor = _renderer.sharedMaterial.GetColor ("_ThirdColor");

		_RedIntensity = _renderer.sharedMaterial.GetFloat ("_RedIntensity");
		_GreenIntensity = _renderer.sharedMaterial.GetFloat ("_GreenIntensity");
		_BlueIntensity = _renderer.sharedMaterial.GetFloat ("_BlueIntensity");

		_RedOffset = _renderer.sharedMaterial.GetVector ("_RedOffset");
		_GreenOffset = _renderer.sharedMaterial.GetVector ("_GreenOffset");
		_BlueOffset = _renderer.sharedMaterial.GetVector ("_BlueOffset");
	}

	/// <summary>
	/// Running after animation evaluation lets Animator-driven field values reach the shader in the
	/// same frame; material gives this renderer a private copy and leaves the shared asset
	/// unchanged.
	/// </summary>
	void LateUpdate () {
		_renderer.material.SetColor ("_Color", _color);
		_renderer.material.SetColor ("_SecColor", _SecColor);
		_renderer.material.SetColor ("_ThirdColor", _ThirdColor);

		_renderer.material.SetFloat ("_RedIntensity", _RedIntensity);
		_renderer.material.SetFloat ("_GreenIntensity", _GreenIntensity);
		_renderer.material.SetFloat ("_BlueIntensity", _BlueIntensity);

		_renderer.material.SetVector ("_RedOffset", _RedOffset);
		_renderer.material.SetVector ("_GreenOffset", _GreenOffset);
		_renderer.material.SetVector ("_BlueOffset", _BlueOffset);
	}


}
