// Stand-in for NGUI's widgets UIWidget, UILabel, UISprite, UIAtlas and UIButton (plug-in not here; no drawing).
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get => color.a; set => color.a = value; }
}

public class UILabel : UIWidget
{
	public string text = "";
	// printed size in units of the font size: half a unit per narrow character, one per wide one, a unit per line
	public Vector2 relativeSize
	{
		get
		{
			var lines = (text ?? "").Split('\n');
			return new Vector2(lines.Max(l => l.Sum(c => c < 0x100 ? 0.5f : 1f)), lines.Length);
		}
	}
}

public class UISprite : UIWidget
{
	float fill = 1f;
	public string spriteName = "";
	public UIAtlas atlas;
	public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	// the art's pixel sizes are missing, so the scale stays; the position snaps to whole pixels
	public void MakePixelPerfect()
	{
		var p = transform.localPosition;
		transform.localPosition = new Vector3(System.MathF.Round(p.x), System.MathF.Round(p.y), p.z);
	}
}

// the atlas art is missing: an atlas is only the thing a sprite points at
public class UIAtlas : MonoBehaviour { }

// a button's colour feedback has nothing to draw on: taps reach the game's own handlers on the object
public class UIButton : MonoBehaviour { }
