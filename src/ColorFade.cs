/*
 * Animates a SpriteRenderer's color over time, either fading alpha to 1 or 0 or blending all four
 * channels toward a target color. Each timed call records the current color as the start, resets
 * the clock and sets RunningFlag. Update then lerps by elapsed over total time each frame and
 * snaps to the end value when time is up. Any instant call clears RunningFlag, cancelling a
 * running animation, and a new timed call replaces the old one.
 */
using UnityEngine;

public class ColorFade : MonoBehaviour
{
    SpriteRenderer render;

    float MaxTime;
    float NowTime;
    bool FadeinFlag;

    bool RunningFlag;

    Color BeforeColor;
    Color AfterColor;

    bool ColorChangeFlag;   //フェードイン、アウトはfalseになる

    private void Awake()
    {
        // Cached once and read by every other method, so the object needs a SpriteRenderer before
        // any call.
        render = GetComponent<SpriteRenderer>();
    }
    public void Fadein()
    {
        RunningFlag = false;
        render.color = new Color(render.color.r, render.color.g, render.color.b, 1);
    }
    public void Fadein(float t)
    {
        // Zero or negative durations fall back to the instant version, so Update never divides by
        // a zero MaxTime.
        if (t <= 0)
        {
            Debug.Log("ColorFadeのFadein処理の引数tに0以下の値が代入されたので、一瞬で切り替えます。　tの値→" + t);
            Fadein();

        }
        else
        {
            MaxTime = t;
            NowTime = 0;
            FadeinFlag = true;
            // Starting from the current color lets a fade pick up from whatever alpha is showing,
            // such as midway through an earlier fade.
            BeforeColor = render.color;
            ColorChangeFlag = false;
            RunningFlag = true;
        }
    }
    public void Fadeout()
    {
        RunningFlag = false;
        render.color = new Color(render.color.r, render.color.g, render.color.b, 0);
    }
    public void Fadeout(float t)
    {
        if (t <= 0)
        {
            Debug.Log("ColorFadeのFadeout処理の引数tに0以下の値が代入されたので、一瞬で切り替えます。　tの値→" + t);
            Fadeout();

        }
        else
        {
            MaxTime = t;
            NowTime = 0;
            FadeinFlag = false;
            BeforeColor = render.color;
            ColorChangeFlag = false;
            RunningFlag = true;
        }
    }
    public void ColorChange(Color c)
    {
        RunningFlag = false;
        render.color = c;
    }
    public void ColorChange(Color c, float t)
    {
        if (t <= 0)
        {
            Debug.Log("ColorFadeのColorChange処理の引数tに0以下の値が代入されたので、一瞬で切り替えます。　tの値→" + t);
            ColorChange(c);

        }
        else
        {

            MaxTime = t;
            NowTime = 0;

            BeforeColor = render.color;
            AfterColor = c;
            ColorChangeFlag = true;
            RunningFlag = true;
        }
    }
    void Update()
    {
        if (RunningFlag)
        {
            NowTime += Time.deltaTime;
            if (ColorChangeFlag)
            {
                if (NowTime >= MaxTime)
                {
                    render.color = AfterColor;
                    RunningFlag = false;
                }
                else
                {
                    // Example: BeforeColor black, AfterColor white, t = 2; after 0.5 s each
                    // channel is Lerp(0, 1, 0.25) = 0.25.
                    render.color = new Color(Mathf.Lerp(BeforeColor.r, AfterColor.r, NowTime / MaxTime), Mathf.Lerp(BeforeColor.g, AfterColor.g, NowTime / MaxTime), Mathf.Lerp(BeforeColor.b, AfterColor.b, NowTime / MaxTime), Mathf.Lerp(BeforeColor.a, AfterColor.a, NowTime / MaxTime));
                }
            }
            else
            {
                if (NowTime >= MaxTime)
                {
                    if (FadeinFlag)
                    {
                        // Finishing through the instant method writes the exact end alpha onto the
                        // current color.
                        Fadein();
                    }
                    else
                    {
                        Fadeout();
                    }
                    RunningFlag = false;
                }
                else
                {
                    if (FadeinFlag)
                    {
                        // RGB stays fixed at BeforeColor, so a fade changes only transparency; for
                        // example, Fadeout(2) from alpha 1 gives alpha 0.75 after 0.5 s.
                        render.color = new Color(BeforeColor.r, BeforeColor.g, BeforeColor.b, Mathf.Lerp(BeforeColor.a, 1, NowTime / MaxTime));
                    }
                    else
                    {
                        render.color = new Color(BeforeColor.r, BeforeColor.g, BeforeColor.b, Mathf.Lerp(BeforeColor.a, 0, NowTime / MaxTime));
                    }
                }
            }
        }
    }

}
