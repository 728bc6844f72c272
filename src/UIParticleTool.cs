/*
 * Plays particle effects in interface containers through UIParticle. FlyParticle places an effect
 * at the first path point and maps each point to world space. It then moves the effect's transform
 * along that path with a DOTween path tween, and disposes the effect and calls back when the tween
 * completes. The two PlayParticle overloads place an effect either in a container or on GRoot, and
 * tie disposal and the caller's callback to the effect's completion event.
 */
using DG.Tweening;
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;

public static class UIParticleTool
{
    /// <summary>
    /// 飞行粒子
    /// </summary>
    /// <param name="prefabs">粒子预设</param>
    /// <param name="lstPaths">飞行路线列表最少2个点，Vector3.xy为框内坐标，z暂时不用，可扩展做飘浮效果</param>
    /// <param name="duration">飞行时长</param>
    /// <param name="parent">飞的框体也就是所在层级（可为空，为空则是未经处理的根节</param>
    /// <param name="onPlayComplete"></param>
    /// <returns></returns>
    public static Tweener FlyParticle(GameObject prefabs, List<Vector3> lstPaths, float duration, GComponent parent = null, System.Action onPlayComplete = null, Ease ease = Ease.Linear, int smooth = 10)
    {
        // Only an empty list is rejected. Two points are used as given, and any other count is
        // passed to iTween.GetSmoothPath with smooth.
        if (lstPaths.Count == 0)
        {
            Debug.LogError("@UIParticalTool fly ptah must more than 1 position!");
            return null;
        }
        if (parent == null)
        {
            parent = GRoot.inst;
        }
        UIParticle uiParticle = new UIParticle(prefabs);
        parent.AddChild(uiParticle);
        Transform particleT = uiParticle.displayObject.cachedTransform;
        List<Vector3> rPaths = lstPaths.Count == 2 ? lstPaths : iTween.GetSmoothPath(lstPaths.ToArray(), smooth);
        // The start position is set in the parent's coordinates, and the tween works on the
        // same points made world points below.
        uiParticle.SetPosition(rPaths[0].x,rPaths[0].y,0);
        List<Vector3> paths = new List<Vector3>();
        foreach (var p in rPaths)
        {
            // Each point is local to the parent and made global. Its y is flipped because
            // screen space counts up from the bottom, and StageCamera then turns it into a world
            // point.
            Vector2 p2d = parent.LocalToGlobal(p);
            p2d.y = Screen.height - p2d.y;
            Vector3 p3d = StageCamera.main.ScreenToWorldPoint(p2d);
            paths.Add(p3d);
        } 

        TrailRenderer trail = particleT.GetComponentInChildren<TrailRenderer>();
        if (trail != null)
        {
            //清除拖尾效果的drawcall
            trail.Clear();
        }
        var tweener = particleT.DOPath(paths.ToArray(), duration);
        tweener = tweener.SetTarget(particleT);
        tweener = tweener.SetEase(ease);
        // Killing the returned tween early skips this handler, so the effect is then not disposed.
        tweener.onComplete = () =>
        {
            tweener.Kill();
            tweener = null;
            uiParticle.Dispose();
            uiParticle = null;
            if (onPlayComplete != null)
            {
                onPlayComplete();
            }
        };
        return tweener;
    }

    /// <summary>
    /// 在GComponet播放一个特效
    /// </summary>
    /// <param name="prefabs">特效预设</param>
    /// <param name="parent">特效所在容器</param>
    /// <param name="positon">特效屏幕位置</param>
    /// <param name="autoDestroy">播放完成后是否自动移除</param>
    /// <param name="onPlayComplete">播放完成回调</param>
    /// <returns>返回UIParticle对象</returns>
    public static UIParticle PlayParticle(GameObject prefabs, GComponent parent, Vector2 positon, bool autoDestroy = true, int childIndex = -1, System.Action onPlayComplete = null, bool needZoom = true)
    {
        UIParticle uiParticle = new UIParticle(prefabs,true, needZoom);
        // A negative childIndex appends; any other value inserts at that index.
        if (childIndex < 0) {
            parent.AddChild(uiParticle);
        }
        else {
            parent.AddChildAt(uiParticle, childIndex);
        }
        uiParticle.position = positon;
        // Looping effects never raise completion, so autoDestroy never removes them and the
        // callback never runs.
        uiParticle.onPlayComplete.Add(()=> {
            if (autoDestroy) {
                uiParticle.Dispose();
                uiParticle = null;
            }
            if (onPlayComplete != null) {
                onPlayComplete();
            }
        });
        return uiParticle;
    }

    /// <summary>
    /// 播放一个简单的粒子效果，不必关心结果不用缓存UIParticle的地方
    /// </summary>
    /// <param name="prefabs"></param>
    /// <param name="position"></param>
    /// <param name="onPlayComplete"></param>
    /// <returns></returns>
    public static UIParticle PlayParticle(GameObject prefabs,Vector3 position, System.Action onPlayComplete = null, bool needZoom = true)
    {
        UIParticle uiParticle = new UIParticle(prefabs, true, needZoom);
        GRoot.inst.AddChild(uiParticle);
        uiParticle.position = position;
        // The effect is always disposed on completion, so the returned object is of no use
        // afterwards.
        uiParticle.onPlayComplete.Add(()=> 
        {  
            uiParticle.Dispose();
            uiParticle = null;
            if (onPlayComplete != null) {
                onPlayComplete();
            }
        });
        return uiParticle; 
    }
}
