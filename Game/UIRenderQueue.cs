/*
 * Sets the render queue of this object's shared material each frame, adding the panel's starting
 * queue when RenderRoot is set; runOnlyOnce disables the component after its first run in play
 * mode.
 */
using UnityEngine;

public class UIRenderQueue : MonoBehaviour {
	public bool runOnlyOnce;
	public UIPanel RenderRoot;
	public int renderQueue = 3000;

	int _baseRenderQueue = 3000;

	void Start() {
		Update();
	}

	void Update() {
		if (GetComponent<Renderer>() != null && GetComponent<Renderer>().sharedMaterial != null) {
			if (RenderRoot == null) {
				GetComponent<Renderer>().sharedMaterial.renderQueue = renderQueue;
			}
			else {
				GetComponent<Renderer>().sharedMaterial.renderQueue = renderQueue + RenderRoot.startingRenderQueue;
			}
		}

		if (runOnlyOnce && Application.isPlaying) {
			enabled = false;
		}
	}
}
