/*
 * Publishes the GameObject of the most recently awakened instance through the static Owner field,
 * and clears Owner whenever any instance is destroyed.
 */
using UnityEngine;

public class SceneBGMusicController : MonoBehaviour
{
    //用于调试的计数器
    public static uint BGMusicCount = 0;

    [Header ("BG Music 名称")]
    [Tooltip ("资源位置 Assets/ResourcesWorkspace/GameObjectRes/Audio/Music/")]
    [SerializeField]
    public string BGMusicName;

    //单实例对象标识
    public static GameObject Owner;

    void Awake ()
    {
        Owner = this.gameObject;
    }

    void OnDestroy ()
    {
        Owner = null;
    }

    public void PlayMusic ()
    {
    }

    private void OnEnable ()
    {
    }

    private void OnDisable ()
    {
    }
}
