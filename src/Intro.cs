/*
 * Plays a timed loading intro. The screen fades in from black, spotlights sway, and two masks
 * animate a filling glass and sweeping lights. When the last fill tween completes, the next scene
 * loads. Start runs three coroutines side by side, and only the glass coroutine triggers loading:
 * the "Anim" scene until GameConstants.IsStartAnimShown is set, "Gameplay" after that.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;
using Holoville.HOTween;

public class Intro : MonoBehaviour
{
    AsyncOperation async;
    public Transform Mask;
    public Transform Mask1;
    //Texts THings
    public static LanguageManager LangMgr;
    public tk2dSprite LoadingGlassIcon;
    public tk2dSlicedSprite FadeScreen;
    public Transform[] SpotLights;
    public tk2dTextMesh LoadingText;
    private void Awake()
    {
        LangMgr = LanguageManager.Instance;
    }
    // Use this for initialization
    void Start()
    {
        GameConstants.IsSoundEnabled = true;
        StartCoroutine("FadingScreen");
        StartCoroutine("FillGlass");
        StartCoroutine("MaskLights");
        LangMgr.OnChangeLanguage += OnLanguageChanged;
        //Lights Disco
        for (int i = 0; i < 4; i++)
        {
            // Exactly four entries of SpotLights are used. Each swings relatively by 10–19 degrees
            // about Z and yoyos forever at a random speed.
            HOTween.To(SpotLights[i], Random.Range(0.5f, 1.5f), new TweenParms().Prop("localRotation", new Vector3(0, 0, Random.Range(10, 20)), true).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
        }
        if (GameConstants.IsSoundEnabled)
            GetComponent<AudioSource>().Play();
    }
    IEnumerator LoadScene(string ScreenName)
    {
        async = Application.LoadLevelAsync(ScreenName);
        async.allowSceneActivation = false;
        async.allowSceneActivation = true;
        yield return async;
    }

    void OnLanguageChanged(LanguageManager languageManager)
    {
    }
    void OnDestroy()
    {
        // Removes the handler added in Start, so the static manager stops calling this destroyed
        // object.
        LangMgr.OnChangeLanguage -= OnLanguageChanged;
    }
    void ChangeLanguage(string lang)
    {
        GameConstants.CurrentLang = lang;
        LangMgr.ChangeLanguage(GameConstants.CurrentLang);
    }

    IEnumerator FillGlass()
    {
        // The icon tweens to white at alpha 225 of 255 over 3 seconds, and the coroutine waits
        // those same 3 seconds.
        HOTween.To(LoadingGlassIcon, 3, new TweenParms().Prop("color", (Color)new Color32(255, 255, 255, 225)).Ease(EaseType.EaseOutExpo));
        yield return new WaitForSeconds(3);
        HOTween.To(Mask, 1, new TweenParms().Prop("localPosition", new Vector3(0f, 0.411f, -0.09f)).Ease(EaseType.EaseInOutBounce));
        // Each wait is a little longer than the tween before it, so one bounce finishes before the
        // next begins.
        yield return new WaitForSeconds(1.3f);
        HOTween.To(Mask, 1.3f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.477f, -0.09f)).Ease(EaseType.EaseInOutBounce));
        yield return new WaitForSeconds(1.5f);
        // This fires about 7.4 seconds after Start (3 + 1.3 + 1.5 + 1.6).
        HOTween.To(Mask, 1.6f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.505f, -0.09f)).Ease(EaseType.EaseInOutBounce).OnComplete(() =>
        {
            if (!GameConstants.IsStartAnimShown)
                StartCoroutine("LoadScene", "Anim");
            else
                StartCoroutine("LoadScene", "Gameplay");
        }));
    }

    IEnumerator FadingScreen()
    {
        FadeScreen.gameObject.SetActive(true);
        // There are about 100 steps of 0.01 alpha. Each wait lasts at least a frame, so the fade
        // can take longer than one second.
        for (float i = 1; i > 0; i -= 0.01f)
        {
            FadeScreen.color = new Color(0, 0, 0, i);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(3f);
    }

    IEnumerator MaskLights()
    {
        // Mask1 rises, drops back, then rises far. Each move takes 1 second with a 0.1-second gap.
        yield return new WaitForSeconds(1f);
        HOTween.To(Mask1, 1f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.735f, 0.049f)).Ease(EaseType.EaseOutCubic));
        yield return new WaitForSeconds(1.1f);
        HOTween.To(Mask1, 1f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.52f, 0.049f)).Ease(EaseType.EaseOutCubic));
        yield return new WaitForSeconds(1.1f);
        HOTween.To(Mask1, 1f, new TweenParms().Prop("localPosition", new Vector3(0f, 1.3f, 0.049f)).Ease(EaseType.EaseOutCubic));
    }
}
