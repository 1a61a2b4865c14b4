// Stand-in for 2D Toolkit (sprites, sprite collections, text mesh): written from the game's calls; not Unikron's code.
using System;
using System.Collections.Generic;
using UnityEngine;

// A sprite collection maps sprite names to ids. Missing art: a name it does not know gets the next
// id, so a sprite set by name keeps that name and id.
public class tk2dSpriteCollectionData
{
	public List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id < 0)
		{
			id = spriteNames.Count;
			spriteNames.Add(name);
		}
		return id;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	// Shared by copies of the object, like the collection asset.
	public tk2dSpriteCollectionData Collection;
	[SerializeField] int _spriteId;
	[SerializeField] Color _color = Color.white;

	tk2dSpriteCollectionData Names
	{
		get
		{
			if (Collection == null)
			{
				Collection = new tk2dSpriteCollectionData();
			}
			return Collection;
		}
	}

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public int spriteId
	{
		get { return _spriteId; }
		set { _spriteId = value; }
	}

	public int GetSpriteIdByName(string name)
	{
		return Names.GetSpriteIdByName(name);
	}

	public void SetSprite(int newSpriteId)
	{
		_spriteId = newSpriteId;
	}

	public void SetSprite(string spriteName)
	{
		_spriteId = Names.GetSpriteIdByName(spriteName);
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions = new Vector2(50f, 50f);

	public Vector2 dimensions
	{
		get { return _dimensions; }
		set { _dimensions = value; }
	}
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	[SerializeField] Rect _clipRect = new Rect(0f, 0f, 1f, 1f);

	public Rect ClipRect
	{
		get { return _clipRect; }
		set { _clipRect = value; }
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] Color _color = Color.white;

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}
}
