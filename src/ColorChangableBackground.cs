/*
 * Drives two shader colours on this object's shared material, in the editor and in play mode.
 * Awake initialises both HSBColorChange values and makes sure the material uses the named shader.
 * LateUpdate then advances each value and writes its colour every frame.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class ColorChangableBackground : MonoBehaviour
{
	public HSBColorChange colorChangeA = new HSBColorChange();
	public HSBColorChange colorChangeB = new HSBColorChange();
	public string shaderName = "Custom/ColorChange1";
	
	private bool isColorChangeShader = false;
	
	void Awake() { 
		colorChangeA.Init();
		colorChangeB.Init();
		Renderer r = GetComponent<Renderer>();
		if (r == null || r.sharedMaterial == null) {
			return;
		}

		if (r.sharedMaterial.shader.name != shaderName) {
			r.sharedMaterial.shader = Shader.Find(shaderName);
		}
		// The flag is set only when a renderer and material exist, so LateUpdate skips objects
		// that have neither.
		isColorChangeShader = true;
	}

	void LateUpdate() { 
		if (!isColorChangeShader) {
			return;
		}
		colorChangeA.Update();
		colorChangeB.Update();
		renderer.sharedMaterial.SetColor ("_FogColor", colorChangeA.color);
		renderer.sharedMaterial.SetColor ("_SkyColor", colorChangeB.color);
	}
}
