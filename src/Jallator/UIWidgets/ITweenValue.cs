/*
 * Contract for tween targets: apply a float value, report duration, validity and completion.
 */
using UnityEngine;

namespace Jallator.UIWidgets
{
    internal interface ITweenValue
    {
        void TweenValue(float floatPercentage);

        bool ignoreTimeScale { get; }

        float duration { get; }

        bool ValidTarget();

        void OnFinish();
    }
}
