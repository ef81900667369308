// Small working replacement for DOTween (DG.Tweening), written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Advances the scene's tweens by scaled time every frame; they go with it when the scene
    /// unloads.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tweener> m_tweens = new List<Tweener>();

        void Update()
        {
            foreach (Tweener tween in m_tweens.ToArray())
                tween.Update(Time.deltaTime);
        }
    }
}
