/*
 * Applies RenderQ as the sortingOrder of this object's mesh renderer, or else its particle
 * system's renderer, at Start and, when IsUseUpDate is set, every frame.
 */
using UnityEngine;
[ExecuteInEditMode]
public class MeshRenderQ : MonoBehaviour
{
	public int RenderQ;
	public bool IsUseUpDate = false;
    Renderer render=null;
	void Start ()
	{	
		render = transform.GetComponent<MeshRenderer>();
        if (render == null)
        {
            ParticleSystem particle = transform.GetComponent<ParticleSystem>();
            if (particle != null)
                render = particle.GetComponent<Renderer>();
        }
        // With neither component present, render stays null and Update does nothing.
        if (render == null)
            return;
        render.sortingOrder = RenderQ;
	}

    private void Update()
    {
        if (render == null || !IsUseUpDate)
            return;
        render.sortingOrder = RenderQ;
    }

   
}
