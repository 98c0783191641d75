// Small working replacement for the DOTween calls that the project makes. A tween moves its value
// from where it starts to its end as the host advances time through DOTween.ManualUpdate, as
// Unity's frame loop would; Kill stops it where it is.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class Tween
    {
        private readonly float mDuration;
        private readonly Action<float> mApply;
        private float mElapsed;

        internal Tween(float duration, Action<float> apply)
        {
            mDuration = duration;
            mApply = apply;
            DOTween.mTweens.Add(this);
        }

        public void Kill()
        {
            DOTween.mTweens.Remove(this);
        }

        internal void Update(float deltaTime)
        {
            mElapsed = Math.Min(mElapsed + deltaTime, mDuration);
            mApply(mDuration > 0f ? mElapsed / mDuration : 1f);
            if (mElapsed >= mDuration)
            {
                Kill();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> mTweens = new List<Tween>();

        /// <summary>
        /// Advances every registered tween, whereas DOTween's own ManualUpdate only moves tweens
        /// set to UpdateType.Manual.
        /// </summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween tween in mTweens.ToArray())
            {
                tween.Update(deltaTime);
            }
        }

        public static Tween To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            long start = getter();
            // Progress here is linear, while DOTween eases with OutQuad by default, so mid-tween
            // values differ from the library's.
            return new Tween(duration, t => setter(start + (long)Math.Round((endValue - start) * (double)t)));
        }

        internal static float Lerp(float from, float to, float t)
        {
            return t >= 1f ? to : from + (to - from) * t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            // The start is read when the tween is created; DOTween reads it when the tween starts.
            Vector3 start = target.position;
            return new Tween(duration, t => target.position = new Vector3(DOTween.Lerp(start.x, endValue.x, t), DOTween.Lerp(start.y, endValue.y, t), DOTween.Lerp(start.z, endValue.z, t)));
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tween(duration, t => target.localScale = new Vector3(DOTween.Lerp(start.x, endValue, t), DOTween.Lerp(start.y, endValue, t), DOTween.Lerp(start.z, endValue, t)));
        }

        public static Tween DOFillAmount(this Image target, float endValue, float duration)
        {
            float start = target.fillAmount;
            return new Tween(duration, t => target.fillAmount = DOTween.Lerp(start, endValue, t));
        }

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 start = target.anchoredPosition;
            return new Tween(duration, t => target.anchoredPosition = new Vector2(DOTween.Lerp(start.x, endValue.x, t), DOTween.Lerp(start.y, endValue.y, t)));
        }
    }
}
