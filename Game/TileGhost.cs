/*
 * Leaves a trail of fading afterimages of its GameObject. Every 1/Fps seconds it renders the
 * object from the active main camera's view into the next of MaxFrame TileBoards and places that
 * board at the object, facing the camera. OnEnable takes the boards from TilePool and OnDisable
 * gives them back. Update fades every board each frame and cycles currentTileIndex, so the oldest
 * snapshot is the one overwritten.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileGhost:MonoBehaviour
{
	public Color TileColor = Color.white;

	Camera _camera;
	
	protected float mElapsedTime = 0f;
	bool initfinished;
	int currentTileIndex = 0;
	/// <summary>
	/// 貼片圖的張數
	/// </summary>

	public int MaxFrame = 8;
	/// <summary>
	/// 帧數，短時間內生成圖片。
	/// </summary>

	public float Fps = 6;
	List<TileBoard> _tiles;

	void init() {
		if (initfinished)
			return;

		// Shares the pool's single camera, which stays disabled except during the explicit Render
		// in generateOneFrame.
		_camera = TilePool.instance().TileCamera;
		_camera.enabled = false;

		initfinished = true;
	}
	
	void OnEnable() {
		if (_tiles == null) {
			_tiles = new List<TileBoard>();
		}

		// Hands back any boards still held before requesting MaxFrame new ones, so re-enabling
		// never leaves more than MaxFrame boards held.
		for (int i = 0; i < _tiles.Count; i++) {
			TilePool.instance().ReleaseTileBoard(_tiles[i]);
		}
		_tiles.Clear();

		for (int i = 0; i < MaxFrame; ++i) {
			TileBoard t = TilePool.instance().RequestTileBoard();
			t._object.SetActive(false);
			_tiles.Add(t);
		}
		currentTileIndex = 0;
		mElapsedTime = 0;
	}

	void OnDisable() {
		for (int i = 0; i < _tiles.Count; i++) {
			TilePool.instance().ReleaseTileBoard(_tiles[i]);
		}
		_tiles.Clear();
	}

	void Awake() {
		this.init();
		
	}
	
    public void EnterFade()
    {
	    // Setting enabled to false runs OnDisable, which hands the boards back and hides the
	    // trail.
	    enabled = false;
    }
	
    public void QuitFade()
    {
    }

	void Update() {
		float deltaFrameTime = 1f/Fps;
		mElapsedTime += Time.deltaTime;

		TileBoard t;

		Color tileColor = new Color(TileColor.r, TileColor.g, TileColor.b);
		float tileAlpha = TileColor.a;
		float etime = Mathf.Min(mElapsedTime, deltaFrameTime);
		int count = _tiles.Count;
		for (int i = 0; i < count; ++i) {
			t = _tiles[i];
			// Alpha steps down with age, plus a term that eases to zero over the frame interval.
			// With 8 tiles and currentTileIndex at 3, tile 2 (the newest) gets 7/8, tile 4 gets
			// 1/8 and tile 3 (next to be overwritten) gets 0. Early in the interval each tile also
			// gets up to 1/8 more.
			tileColor.a = (tileAlpha * ((count - (currentTileIndex - i)) % count)) / (float)count + (tileAlpha * (deltaFrameTime - etime) / (float)count / deltaFrameTime);
			t.SetTileColor(tileColor);
		}


		if (mElapsedTime < deltaFrameTime)
			return;
	
		// Subtracting keeps the leftover time, and at most one snapshot is taken per Update even
		// when several intervals have passed.
		mElapsedTime -= deltaFrameTime;
		generateOneFrame();
	}

	void generateOneFrame() {
		if (_tiles.Count <= 0) {
			return;
		}

		Camera camera = cMainCameraManager.ActivedCamera;

		if (camera == null)
			return;

		TileBoard t = _tiles[currentTileIndex];

		t.SetTileColor(TileColor);
		
		t._object.SetActive(true);
		

		
		// With the skybox removed, the camera clears to the pool's transparent black, so the
		// snapshot background stays see-through; the skybox is restored afterwards.
		Material mat = RenderSettings.skybox;
		RenderSettings.skybox = null;
		
			_camera.enabled = true;
		
		float nearPlane = camera.nearClipPlane;
		float farPlane = camera.farClipPlane;
		_camera.transform.position = camera.transform.position;
		_camera.transform.rotation = camera.transform.rotation;
		_camera.farClipPlane = farPlane;
		_camera.nearClipPlane = nearPlane;
		_camera.fieldOfView = camera.fieldOfView;
		_camera.aspect = camera.aspect;
		_camera.targetTexture = t._texture;


		// The near-plane window is the object's camera-space point widened by ±1 in x and by 0 to
		// 2 in y, then scaled by near/|z|. This matches the TileBoard quad, so the snapshot fills
		// it.
		Vector3 objpos = _camera.worldToCameraMatrix.MultiplyPoint(gameObject.transform.position);
		
		float temp = Mathf.Abs(nearPlane / objpos.z);

		float right = (objpos.x + 1f) * temp;
		float left = (objpos.x - 1f) * temp;
		float top = (objpos.y + 2f) * temp;
		float bottom = (objpos.y) * temp;

		_camera.projectionMatrix = PerspectiveOffCenter(left, right, bottom, top, nearPlane, farPlane);
		
		t._object.transform.position = gameObject.transform.position;
		t._object.transform.LookAt(_camera.transform);
		
		// Camera and object are raised by the same 8000 units, which keeps their relative pose,
		// while the boards and the rest of the scene stay at their original height. Both are
		// lowered again right after Render.
		_camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y + 8000f, _camera.transform.position.z);
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 8000f, gameObject.transform.position.z);
		_camera.Render();
		_camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y - 8000f, _camera.transform.position.z);
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 8000f, gameObject.transform.position.z);

		_camera.enabled = false;
		
		RenderSettings.skybox = mat;
		// Moves to the next board and wraps to 0 after the last one.
		if(++currentTileIndex >= _tiles.Count) {
			currentTileIndex %= _tiles.Count;
		}
	}

	/// <summary>
	/// Builds an off-center perspective matrix that maps the near-plane rectangle from left to
	/// right and bottom to top onto clip-space -1 to 1, with depth running from near to far.
	/// </summary>
	static Matrix4x4 PerspectiveOffCenter(float left, float right, float bottom, float top, float near, float far) {
		float x =  2.0f*near/(right-left);
		float y =  2.0f*near/(top-bottom);
		float a =  (right+left)/(right-left);
		float b =  (top+bottom)/(top-bottom);
		float c = -(far+near)/(far-near);
		float d = -(2.0f*far*near)/(far-near);
		float e = -1.0f;

		Matrix4x4 m;
		m = new Matrix4x4();
		m[0,0] = x;  m[0,1] = 0;  m[0,2] = a;  m[0,3] = 0;
		m[1,0] = 0;  m[1,1] = y;  m[1,2] = b;  m[1,3] = 0;
		m[2,0] = 0;  m[2,1] = 0;  m[2,2] = c;  m[2,3] = d;
		m[3,0] = 0;  m[3,1] = 0;  m[3,2] = e;  m[3,3] = 0;

		return m;
	}

}
