/*
 * Animates a waypoint path by sweeping a highlight along its child meshes. Awake registers the
 * object with SwsWayPointManager under its name, collects the child materials that have a
 * _Transparency property, and hides the object. When the path is shown, OnEnable lights every
 * fifth material. Update then moves the highlight one step every 0.3 seconds, keeping the bright
 * materials five apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class WayPointPathAgent : MonoBehaviour
{
    public static readonly string MaterialTranPropertyKey = "_Transparency";
    public static readonly Color DarkColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
    public static readonly Color HighLightColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    public static readonly float DarkTransparencyColor = 0.4f;
    public static readonly float HighLightTransparencyColor = 1.0f;


    public static readonly float HighLightTimeTicker = 0.3f;
    public static readonly int HighLightGap = 5;
    [System.NonSerialized, HideInInspector]
    private int HighLightIndicator = 0;

    [System.NonSerialized, HideInInspector]
    private float HighLightStartTime = 0.0f;

    [System.NonSerialized, HideInInspector]
    private Material[] Mats;

    /// <summary>
    /// Awake runs only once the object is active, so a path that starts inactive is not registered
    /// until something activates it.
    /// </summary>
    private void Awake()
    {
        SwsWayPointManager.RegisterWayPoint(gameObject.name, gameObject);

        List<Material> tMatList = new List<Material>();
        // Materials are kept only when at least two qualify, so Mats is either null or has two or
        // more entries, which the modulo in Update relies on.
        if (transform.childCount > 1)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform TranTmp = transform.GetChild(i);

                MeshRenderer MeshTmp = TranTmp.gameObject.GetComponent<MeshRenderer>();
                if (MeshTmp != null && MeshTmp.material.HasProperty(MaterialTranPropertyKey))
                {
                    // Reading renderer.material gives this renderer its own material instance, so
                    // the transparency changes do not alter the shared asset.
                    tMatList.Add(MeshTmp.material);
                }
            }
        }
        if (tMatList.Count > 1)
        {
            Mats = tMatList.ToArray();
        }

        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnEnable()
    {
        HighLightIndicator = 0;
        HighLightStartTime = Time.time;
        if (Mats != null)
        {
            for (int i = 0; i < Mats.Length; i++)
            {
                if (i % HighLightGap == 0)
                {
                    Mats[i].SetFloat(MaterialTranPropertyKey, HighLightTransparencyColor);
                }
                else
                {
                    Mats[i].SetFloat(MaterialTranPropertyKey, DarkTransparencyColor);
                }
            }
        }
    }

    private void Update()
    {
        if (Mats == null)
            return;

        if (Time.time - HighLightStartTime >= HighLightTimeTicker)
        {
            for (int i = 0; i < Mats.Length; i++)
            {
                Mats[i].SetFloat(MaterialTranPropertyKey, DarkTransparencyColor);
            }

            // Advances and wraps: with 12 materials, index 11 becomes 0.
            HighLightIndicator = ++HighLightIndicator % Mats.Length;
            Mats[HighLightIndicator].SetFloat(MaterialTranPropertyKey, HighLightTransparencyColor);

            // Relights every fifth index behind and ahead of the new one. Example with 12
            // materials and index 7: 7 is lit, the backward loop lights 2, and the forward loop is
            // skipped because 12 - 7 = 5 is not greater than 5.
            if (HighLightIndicator > HighLightGap)
            {
                for (int i = (HighLightIndicator - HighLightGap); i >= 0; i -= HighLightGap)
                {
                    Mats[i].SetFloat(MaterialTranPropertyKey, HighLightTransparencyColor);
                }
            }

            if (Mats.Length - HighLightIndicator > HighLightGap)
            {
                for (int i = (HighLightIndicator + HighLightGap); i < Mats.Length; i += HighLightGap)
                {
                    Mats[i].SetFloat(MaterialTranPropertyKey, HighLightTransparencyColor);
                }
            }


            HighLightStartTime = Time.time;
        }
    }

    private void OnDestroy()
    {
        SwsWayPointManager.UnregisterWayPoint(gameObject.name);
        Mats = null;
    }
}
