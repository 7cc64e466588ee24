/*
 * A lazily created singleton holding reusable TileBoards and the one hidden camera that TileGhost
 * uses for snapshots. Boards are handed out last-in first-out, a new one is built when none are
 * left, and released boards are hidden and pushed back.
 */
using UnityEngine;
using System.Collections.Generic;

public class TilePool
{
	List<TileBoard> tilepool;
	
	public Camera TileCamera {
		get { return _tileCamera; }
	}
	Camera _tileCamera;
	
	static TilePool _instance = null;
	
	public static TilePool instance() {
		if (_instance == null) {
			_instance = new TilePool();
			_instance.init();
		}
		return _instance;
	}
	
	public void init() {
		tilepool = new List<TileBoard>();
		// Prebuilds 16 boards, enough for two TileGhosts with the default MaxFrame of 8.
		for (int i = 16; i > 0; --i) {
			TileBoard b = new TileBoard();
			b.init();
			tilepool.Add(b);
		}

		
		GameObject cameraObject =
			new GameObject("tile ghost camera",new System.Type[]{typeof(Camera)});
		GameObject.DontDestroyOnLoad(cameraObject);
		
		_tileCamera = cameraObject.GetComponent<Camera>();
		// Clears to fully transparent black so snapshots get a see-through background. The camera
		// is kept disabled, so it renders only on explicit Render calls.
		_tileCamera.clearFlags = CameraClearFlags.Color;
		_tileCamera.backgroundColor = new Color(0f, 0f, 0f, 0f);

		_tileCamera.enabled = false;
	}
	public void ReleaseTileBoard(TileBoard board) {
		board._object.SetActive(false);
		tilepool.Add(board);
	}
	
	public TileBoard RequestTileBoard() {
		TileBoard b;
		if (tilepool.Count > 0) {
			b = tilepool[tilepool.Count - 1];
			tilepool.RemoveAt(tilepool.Count - 1);
		} else {
			b = new TileBoard();
			b.init();
		}
		return b;
	}
}
