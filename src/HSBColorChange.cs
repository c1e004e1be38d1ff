using UnityEngine;

/// <summary>
/// A colour whose hue turns at speed per second, wrapping at 1.
/// </summary>
[System.Serializable]
public class HSBColorChange
{
	public float hue = 0f;
	public float saturation = 0.6f;
	public float brightness = 0.9f;
	public float speed = 0.05f;
	public Color color;

	public void Init()
	{
		color = ToColor();
	}

	public void Update()
	{
		hue += speed * Time.deltaTime;
		if (hue >= 1f)
		{
			hue -= 1f;
		}
		color = ToColor();
	}

	private Color ToColor()
	{
		// Six sectors of 60 degrees: one channel full, one empty, one ramping.
		float h = hue * 6f;
		int sector = (int)h % 6;
		float f = h - (int)h;
		float p = brightness * (1f - saturation);
		float q = brightness * (1f - saturation * f);
		float t = brightness * (1f - saturation * (1f - f));
		float v = brightness;
		switch (sector)
		{
		case 0: return new Color(v, t, p);
		case 1: return new Color(q, v, p);
		case 2: return new Color(p, v, t);
		case 3: return new Color(p, q, v);
		case 4: return new Color(t, p, v);
		default: return new Color(v, p, q);
		}
	}
}
