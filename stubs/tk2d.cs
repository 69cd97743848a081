// Stand-in for the tk2d sprite plug-in, which can't be had here: it draws nothing; it keeps the
// sprite's name and the committed text, which the host prints as the screen.
using UnityEngine;

/// <summary>Sprite: keeps the name of the sprite it shows.</summary>
public class tk2dSprite : Component
{
	public string spriteName;

	public void SetSprite (string name) {
		spriteName = name;
	}
}

/// <summary>Text mesh: Commit makes text the shown text.</summary>
public class tk2dTextMesh : Component
{
	public string text, shown;

	public void Commit () {
		shown = text;
	}
}

/// <summary>Sprite collection.</summary>
public class tk2dSpriteCollectionData
{
}
