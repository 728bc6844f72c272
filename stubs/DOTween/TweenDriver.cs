// Stand-in for DOTween: the hidden object that advances every live tween once a frame.
// It also gives the namespace DG, which src/ imports with `using DG;`.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DG
{
    internal sealed class TweenDriver : MonoBehaviour
    {
        private static readonly List<Tween> _tweens = new List<Tween>();
        private static TweenDriver _inst;

        // Registers a new tween; the driver object is made on the first one (and again if it was destroyed).
        internal static T Add<T>(T tween) where T : Tween
        {
            if (_inst == null)
            {
                GameObject go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.DontSave;
                Object.DontDestroyOnLoad(go);
                _inst = go.AddComponent<TweenDriver>();
            }
            _tweens.Add(tween);
            return tween;
        }

        // Dead tweens are dropped first, so a callback that throws (logged by the engine) does not stop the
        // others on later frames. Tweens made during this pass start on the next frame.
        private void Update()
        {
            _tweens.RemoveAll(t => !t.alive);
            float scaled = Time.deltaTime;
            float unscaled = Time.unscaledDeltaTime;
            int count = _tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tween tween = _tweens[i];
                if (tween.alive)
                {
                    tween.Advance(tween.independentUpdate ? unscaled : scaled);
                }
            }
        }
    }
}
