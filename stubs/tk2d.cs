// Stand-in for 2D Toolkit's renderer and UI (tk2d): nothing is drawn; texts, sprites and clips are printed
// when they change, and the host raises a button's OnClick. Not 2D Toolkit's code.
using System;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	string shown;
	public string text {
		get { return shown; }
		set {
			if (value != shown)
				Console.WriteLine (name + ": " + value);
			shown = value;
		}
	}
}

public class tk2dSprite : MonoBehaviour
{
	public void SetSprite (int spriteId) { Console.WriteLine (name + ": sprite " + spriteId); }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public void Play (string clipName) { Console.WriteLine (name + ": " + clipName); }
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	// The host's call: the button was tapped and released.
	public void Click ()
	{
		if (OnClick != null)
			OnClick ();
	}
}
