// Stand-in for the NGUI user interface library: not NGUI. Only the members the game's scripts call;
// a click reaches the clicked object as OnClick, as NGUI sends it.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}
public class UISprite : MonoBehaviour {
	public string spriteName;
	public Color color = Color.white;
}
public class UIFont : MonoBehaviour {}
public class UISlider : MonoBehaviour {
	public delegate float OnValueChange(float val);
	public OnValueChange onValueChange;
	float mValue;
	// Setting it, as a drag does, tells onValueChange.
	public float sliderValue {
		get { return mValue; }
		set {
			mValue = value;
			if (onValueChange != null) {
				onValueChange(value);
			}
		}
	}
}
