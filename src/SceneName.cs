/*
 * Scene names passed to SceneManagerExtend.LoadSceneByAsync, which must match scene names in the
 * Unity build.
 */
using UnityEngine;

public class SceneName
{
    /// <summary>
    /// 大厅进度的场景
    /// </summary>
    public const string LOBBY = "jiemian";
    /// <summary>
    /// 会加载场景资源的Loading场景
    /// </summary>
    public const string SCENE_LOAD = "SceneLoad";

    
}
