/*
 * Plays frame animations from an AnimationCache on a SpriteRenderer, with BaseAnimation handling
 * timing and callbacks. ATransform must be assigned first, because it binds the root object and
 * the Object child whose renderer Play, Clear and the setters use. Play looks up the cache for an
 * id and takes the frames for an action and direction. It then starts the base timer, which calls
 * FrameSprite to show each frame at its offset. Update also steps a colour fade between two preset
 * colours.
 */
using UnityEngine;

public class SimpleAnimation : BaseAnimation
{
	private Transform mTransform;
	private GameObject mGameObject;

	private Transform spriteTransform;
	private GameObject spriteGameObject;
	private SpriteRenderer renderer;

	private string id;
	private ActionType action;
	private int direction;
	private bool flipX;
	private int totalPlayCount;
	private FrameType frameType;

	private AnimationCache animationCache;
	private SpriteData[] frames;

	private Vector3 position = Vector3.zero;
	public bool isConsiderOffsize = true;

    private Color startColor = ColorWordData.animStartColor;
    private Color endColor = ColorWordData.animEndColor;
    private float colorAlpth = 1.0f;

    private bool colorA=false;
    private bool colorB=false;
	public SimpleAnimation (AnimationPlayCompleteCallBack playComplete = null, AnimationPlayToFrameCallBack playToFrame = null) : base (playComplete,playToFrame)
	{
	}

    public override void Update(float time)
    {
        // Nothing runs unless both base flags are set, so the fade advances only while the
        // animation plays.
        if (state && isPlay)
        {
            SetRemderColorA();
            base.Update(time);
        }
    }

	protected override void FrameSprite ()
	{
		// CurrentFrame counts from 1, so frame 1 reads index 0.
		SpriteData spriteData = frames[CurrentFrame - 1];
		if (spriteData != null && renderer!=null) {
			renderer.sprite = spriteData.sprite;
			renderer.flipX = flipX;

			if (isConsiderOffsize) {
				// Centres the sprite on its offset: ox 60 and sw 100 give 0.6 − 0.5 = 0.1, or −0.1
				// when flipped. oy goes to z because the sprite child is tilted 90° about x.
				position.x = spriteData.ox * 0.01f - spriteData.sw * 0.005f;
				position.x = flipX ? -position.x : position.x;
				position.z = spriteData.oy * 0.01f - spriteData.sh * 0.005f;
			} else {
				position = Vector3.zero;
			}
			spriteTransform.localPosition = position;
		}
	}
    /// <summary>
    /// Fades from endColor toward startColor, dropping the blend value by 0.02 per played Update,
    /// so it ends after 50 updates.
    /// </summary>
    public void SetRenderColor()
    {
        colorA = true;
        colorAlpth = 1.0f;
    }
    /// <summary>
    /// Reverse fade from startColor to endColor, in 50 steps of 0.02.
    /// </summary>
    public void SetRenderColorDown()
    {
        colorB = true;
        colorAlpth = 0.0f;
    }
    private void SetRemderColorA()
    {
        if (colorA)
        {
            colorAlpth -= 0.02f;
            renderer.color = Color.Lerp(startColor, endColor, colorAlpth);
            if (colorAlpth <= 0.0f)
            {
                colorA = false;
            }
        }
        if (colorB)
        {
            colorAlpth += 0.02f;
            renderer.color = Color.Lerp(startColor, endColor, colorAlpth);
            if (colorAlpth >= 1.0f)
            {
                colorB = false;
            }
        }
    }
	public void Play (string id, ActionType action, int direction = 0, bool flipX = false, int totalPlayCount = int.MaxValue, FrameType frameType = FrameType.First, bool isRan = false)
	{
		this.id = id;
		animationCache = AnimationManager.instance.GetAnimationCache (id);

		Play (action, direction, flipX, totalPlayCount, frameType, isRan);
	}

	public void Play (ActionType action, int direction, bool flipX, int totalPlayCount = int.MaxValue, FrameType frameType = FrameType.First, bool isRan = false)
	{
		this.action = action;
		this.direction = direction;
		this.flipX = flipX;
		this.totalPlayCount = totalPlayCount;
		this.frameType = frameType;
		state = true;
		if (animationCache != null) {
			AnimationData data = animationCache.GetAnimationData (action, direction);
			if (data != null) {
				frames = animationCache.GetSpriteDatas (action, direction);
				if (isRan) {
					// Int Random.Range excludes its maximum, so the start index is 0 to Length −
					// 2. With 4 frames and mindex 2 the order becomes 2, 3, 0, 1.
					int mindex = UnityEngine.Random.Range (0, frames.Length-1);
					int curindex = 0;
					SpriteData[] newFrames = new SpriteData[frames.Length];
					for (int index =mindex; index<frames.Length; index ++) {
						newFrames [curindex] = frames [index];
						curindex ++;
					}
					// The second loop copies the frames before mindex in order, so the sequence is
					// rotated to start at mindex.
					for (int index = 0; index < mindex; index ++) {
						newFrames [curindex] = frames [index];
						curindex ++;
					}
					frames = newFrames;
				}
				// The frame interval is 1 / frameRate seconds, for example 0.1 at 10 fps, and
				// GetFrame picks the start frame.
				base.Play (1.0f / data.frameRate, data.totalFrame, totalPlayCount, GetFrame (data.totalFrame), 0);
			}
		}
        // The object is shown even when no cache or data is found. The stored parameters let
        // LoadComplete start playback later.
        mGameObject.SetActive (true);
	}
	/// <summary>
	/// Repeats Play's lookup with the stored id, action, direction and play count. Frames are not
	/// rotated here.
	/// </summary>
	public void LoadComplete(){
		animationCache = AnimationManager.instance.GetAnimationCache (id);
		if (animationCache != null) {
			AnimationData data = animationCache.GetAnimationData (action, direction);
			if (data != null) {
				frames = animationCache.GetSpriteDatas (action, direction);
				base.Play (1.0f / data.frameRate, data.totalFrame, totalPlayCount,GetFrame(data.totalFrame), 0);
			}
		}
	}
	private int GetFrame (int totalFrame)
	{
		int frame = 1;
		if (frameType == FrameType.Current) {
			frame = CurrentFrame;
		} else if (frameType == FrameType.Random) {
			// Range(1, totalFrame) yields 1 to totalFrame − 1, so a random start never lands on
			// the last frame.
			frame = UnityEngine.Random.Range (1, totalFrame);
		}
		return frame;
	}

	public Transform ATransform {
		get {
			return mTransform;
		}
		set {
			mTransform = value;
			mGameObject = mTransform.gameObject;

			spriteTransform = mTransform.Find ("Object");
			spriteGameObject = spriteTransform.gameObject;
			renderer = spriteTransform.GetComponent<SpriteRenderer> ();
			// Tilts the sprite child 90° about x so it lies in the parent's xz plane, which
			// matches the z offset set in FrameSprite.
			spriteTransform.localRotation = Quaternion.Euler (90.0f, 0.0f, 0.0f);
		}
	}

	public Transform CameraTransform {
		set{
            if (mTransform != null)
            {
                // Faces the camera's forward direction, then takes 90° off the local x rotation.
                mTransform.forward = value.forward;
                Quaternion quaternion = mTransform.localRotation;
                Vector3 v = quaternion.eulerAngles;
                v.x -= 90;
                quaternion.eulerAngles = v;
                mTransform.localRotation = quaternion;
            }
		}
	}

	public void SetMaterial(Material mat){
		renderer.material = mat;
	}

	public int Layer {
		set {
			mGameObject.layer = value;
			spriteGameObject.layer = value;
		}
	}

	public string SpriteLayer {
		set {
			renderer.sortingLayerName = value;
		}
	}

	public int SpriteOrder {
		set {
			renderer.sortingOrder = value;
		}
	}
	public Color SpriteColor{
		set{
			this.renderer.color = value;
		}
	}

	public string ID {
		get {
			return id;
		}
	}

	public ActionType Action {
		get {
			return action;
		}
		set {
			// A new action restarts from frame 1, looping int.MaxValue times rather than using
			// Play's count.
			if (action != value) {
				action = value;
				if (animationCache != null) {
					AnimationData data = animationCache.GetAnimationData (action, direction);
					if (data != null) {
						frames = animationCache.GetSpriteDatas (action, direction);
						base.Play (1.0f / data.frameRate, data.totalFrame, int.MaxValue, 1, 0);
					}
				}
			}
		}
	}

	public int Direction {
		get {
			return direction;
		}
		set {
			// Only the frame set changes, and the base timer keeps running, so the current frame
			// number carries over.
			if (direction != value) {
				direction = value;
				if (animationCache != null) {
					AnimationData data = animationCache.GetAnimationData (action, direction);
					if (data != null) {
						frames = animationCache.GetSpriteDatas (action, direction);
					}
				}
			}
		}
	}

	public bool FlipX {
		get {
			return flipX;
		}
		set {
			flipX = value;
		}
	}

	public AnimationPlayCompleteCallBack PlayComplete {
		set {
			playComplete = value;
		}
	}
	public AnimationPlayToFrameCallBack PlayToFrame {
		set {
			playToFrame = value;
		}
	}

	/// <summary>
	/// Hides and empties the animation and resets flip, colour and offset handling, but keeps the
	/// playToFrame callback.
	/// </summary>
	public void Clear ()
	{
		id = string.Empty;
		isPlay = false;

		renderer.sprite = null;
		flipX = false;
		SpriteColor = Color.white;
		mGameObject.SetActive (false);

		frames = null;
		animationCache = null;
		playComplete = null;

		SetCurrFrameCallBack (0, null);
		isConsiderOffsize = true;
	}

	public override void Dispose ()
	{
        colorA = false;
        colorB = false;
		// Clear runs before the references are nulled because it uses renderer and mGameObject.
		Clear ();

		spriteGameObject = null;
		spriteTransform = null;
		renderer = null;
		mTransform = null;

		if (mGameObject != null) {
			UnityEngine.Object.DestroyImmediate (mGameObject);
			mGameObject = null;
		}

		base.Dispose ();
	}
}
