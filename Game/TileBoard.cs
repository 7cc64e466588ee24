/*
 * Owns one hidden, scene-persistent quad whose material shows a 128x128 render texture, so a
 * rendered snapshot can be shown in the world and tinted; TilePool creates and recycles these, and
 * init must run before SetTileColor.
 */
using UnityEngine;

public class TileBoard
{
	public RenderTexture _texture;
	public GameObject _object;

	bool initfinished;
	Material _material;

	static int idnum = 0;
	public void init() {
		if (initfinished)
			return;

		// Has a 16-bit depth buffer; TileGhost renders its snapshots into this texture.
		_texture = new RenderTexture(128,128,16);
		_texture.isPowerOfTwo = true;

		_object = new GameObject("TileGhost_" + idnum++);
		GameObject.DontDestroyOnLoad(_object);
		_object.SetActive(false);
		MeshFilter mesh = _object.AddComponent<MeshFilter>();
		MeshRenderer meshmat =_object.AddComponent<MeshRenderer>();
		meshmat.castShadows = false;
		meshmat.receiveShadows = false;
		_material = new Material(Shader.Find("Transparent/Diffuse"));	
		_material.mainTexture = _texture;

		meshmat.GetComponent<Renderer>().sharedMaterial = _material;

		mesh.sharedMesh = new Mesh();
		Vector3[] verts = new Vector3[4];

		// The quad spans x from -1 to 1 and y from 0 to 2, with its pivot at the bottom centre.
		// This is the same window TileGhost projects around the object.
		verts[1] = new Vector3(-1,0,0);
		verts[0] = new Vector3(1,0,0);
		verts[3] = new Vector3(-1,2,0);
		verts[2] = new Vector3(1,2,0);

		mesh.sharedMesh.vertices = verts;

		int[] tri = new int[6];
		tri[0] = 0;
		tri[1] = 2;
		tri[2] = 1;
		
		tri[3] = 2;
		tri[4] = 3;
		tri[5] = 1;
		
		mesh.sharedMesh.triangles = tri;
		
		
		Vector3[] normals = new Vector3[4];
		normals[0] = Vector3.forward;
		normals[1] = Vector3.forward;
		normals[2] = Vector3.forward;
		normals[3] = Vector3.forward;
		mesh.sharedMesh.normals = normals;
		
		Vector2[] uv = new Vector2[4];
		// u runs from +x to -x. Once LookAt points the quad's +z at the camera, +x sits on the
		// viewer's left, so the image is not mirrored.
		uv[0] = new Vector2(0,0);
		uv[1] = new Vector2(1,0);
		uv[2] = new Vector2(0,1);
		uv[3] = new Vector2(1,1);
		mesh.sharedMesh.uv = uv;

		initfinished = true;
	}

	public void SetTileColor(Color color) {
		_material.color = color;
	}

}
