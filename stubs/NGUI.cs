// Stand-in for the NGUI package: the widgets and tweens the scripts call. A tween finishes at once:
// PlayForward leaves its tweenFactor at 1, PlayReverse at 0; TweenAlpha sets its UIPanel's alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1;
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    float fill = 1;

    // Clamped to 0..1, as NGUI does.
    public float fillAmount
    {
        get { return fill; }
        set { fill = Mathf.Clamp01(value); }
    }
}

public class UIInput : MonoBehaviour
{
    public string value = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UITweener : MonoBehaviour
{
    public float tweenFactor;

    public void PlayForward()
    {
        Finish(1);
    }

    public void PlayReverse()
    {
        Finish(0);
    }

    protected virtual void Finish(float factor)
    {
        tweenFactor = factor;
    }
}

public class TweenAlpha : UITweener
{
    protected override void Finish(float factor)
    {
        base.Finish(factor);
        GetComponent<UIPanel>().alpha = factor;
    }
}

public class TweenPosition : UITweener
{
}

public class TweenRotation : UITweener
{
}

public class TypewriterEffect : MonoBehaviour
{
    // Types the label out again from its start; a console shows the whole text at once.
    public void ResetToBeginning()
    {
    }
}
