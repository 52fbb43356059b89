// A stand-in for Orthello's objects and sprites: OTObject, OTSprite, OTAnimatingSprite, OTAnimation and OTContainer.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OTObject : MonoBehaviour
{
	public delegate void ObjectDelegate(OTObject owner);

	public bool collidable = true;
	public bool registerInput;
	public ObjectDelegate onInput;
	public ObjectDelegate onMouseExitOT;
	public Rect worldBounds;
	float _rotation;
	bool over;

	public Vector2 position
	{
		get { return transform.position; }
		set { transform.position = new Vector3(value.x, value.y, transform.position.z); Bound(); }
	}
	// Kept as the transform's scale, so that colliders are measured in it.
	public Vector2 size
	{
		get { return transform.localScale; }
		set { transform.localScale = new Vector3(value.x, value.y, transform.localScale.z); }
	}
	public float rotation
	{
		get { return _rotation; }
		set { _rotation = ((value % 360) + 360) % 360; }
	}
	// The draw order: the transform's z.
	public int depth
	{
		get { return (int)transform.localPosition.z; }
		set { Vector3 p = transform.localPosition; transform.localPosition = new Vector3(p.x, p.y, value); }
	}

	void Bound()
	{
		if (worldBounds.width <= 0 && worldBounds.height <= 0) return;
		Vector3 p = transform.position;
		transform.position = new Vector3(Mathf.Min(Mathf.Max(p.x, worldBounds.xMin), worldBounds.xMax), Mathf.Min(Mathf.Max(p.y, worldBounds.yMin), worldBounds.yMax), p.z);
	}

	// Is the screen point over this object: its collider where it has one, else its size around its position, through the main camera.
	public bool Over(Vector3 screenPoint)
	{
		Camera camera = Camera.main;
		if (camera == null) return false;
		Vector2 p = camera.ScreenToWorldPoint(screenPoint);
		Collider col = GetComponent<Collider>();
		if (col != null) return col.Bounds.Contains(p);
		Vector2 s = size, c = position;
		return new Rect(c.x - Mathf.Abs(s.x) / 2, c.y - Mathf.Abs(s.y) / 2, Mathf.Abs(s.x), Mathf.Abs(s.y)).Contains(p);
	}

	void Update()
	{
		Bound();
		if (onInput != null || onMouseExitOT != null)
		{
			Vector3 pointer = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
			bool now = Over(pointer);
			if (now && onInput != null) onInput(this);
			if (over && !now && onMouseExitOT != null) onMouseExitOT(this);
			over = now;
		}
		Step();
	}

	protected virtual void Step() { }
}

public class OTSprite : OTObject
{
	public float alpha = 1;
	public bool flipHorizontal, flipVertical;
	public OTContainer spriteContainer;
	int _frameIndex;
	public virtual int frameIndex { get { return _frameIndex; } set { _frameIndex = value; } }
}

// Plays an animation's framesets, frames advancing with Time.deltaTime (so they stop while the game is paused).
public class OTAnimatingSprite : OTSprite
{
	public OTAnimation animation;
	public int numberOfPlays = -1;
	public bool looping = true;
	public bool destroyWhenFinished;
	string frameset = string.Empty, shown = string.Empty;
	bool playing, once;
	float t;
	int passes;

	public bool isPlaying { get { return playing; } }
	public string animationFrameset
	{
		get { return frameset; }
		set { if (value != frameset || !playing) Begin(value, false); }
	}
	public string frameName
	{
		get { return shown; }
		set { shown = value; }
	}
	public override int frameIndex
	{
		get { return Array.IndexOf(Frames, shown); }
		set { string[] frames = Frames; if (value >= 0 && value < frames.Length) shown = frames[value]; }
	}
	string[] Frames { get { return animation == null ? new string[0] : animation.Frames(frameset); } }

	public void Play(string name) { Begin(name, false); }
	public void PlayOnce(string name) { Begin(name, true); }
	public void Pauze() { playing = false; }
	public void Resume() { playing = true; }

	void Begin(string name, bool one)
	{
		frameset = name;
		once = one;
		t = 0;
		passes = 0;
		playing = true;
		string[] frames = Frames;
		if (frames.Length > 0) shown = frames[0];
	}

	protected override void Step()
	{
		string[] frames = Frames;
		if (!playing || frames.Length == 0) return;
		t += Time.deltaTime * animation.Speed(frameset);
		if (t >= frames.Length)
		{
			passes++;
			if (once || (!looping && passes >= Mathf.Max(numberOfPlays, 1)))
			{
				playing = false;
				shown = frames[frames.Length - 1];
				if (destroyWhenFinished) Destroy(gameObject);
				return;
			}
			t %= frames.Length;
		}
		shown = frames[(int)t];
	}
}

// Framesets, each a list of frame names played at a number of frames a second; found by name through OT.AnimationByName.
public class OTAnimation
{
	public string name;
	readonly Dictionary<string, (string[] frames, float fps)> framesets = new Dictionary<string, (string[], float)>();

	public OTAnimation(string name)
	{
		this.name = name;
		OT.animations[name] = this;
	}
	public OTAnimation Frameset(string frameset, float fps, params string[] frames)
	{
		framesets[frameset] = (frames, fps);
		return this;
	}
	internal string[] Frames(string frameset) { return framesets.TryGetValue(frameset ?? string.Empty, out var f) ? f.frames : new string[0]; }
	internal float Speed(string frameset) { return framesets.TryGetValue(frameset ?? string.Empty, out var f) ? f.fps : 0; }
}

// An atlas of art: a named placeholder here.
public class OTContainer
{
	public string name;
	public OTContainer(string name) { this.name = name; }
}
