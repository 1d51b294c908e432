/*
 * Bridges the game to an Android-side ad and toast layer through static calls on the UnityPlayer
 * Java class, and translates a fixed set of English UI strings into Chinese. ShowAds first checks
 * availability. If no ad is ready, it asks Java to prepare one and reports failure at once;
 * otherwise it asks Java to show the ad, whose outcome later arrives as a string message to
 * OnAdsCompleted or OnAdsRejected. Both routes end in OnAdsResult, which fires the callback stored
 * by SetCallback once and then clears it, so a callback must be set again before each ShowAds
 * whose outcome matters. The component is reached through a lazily created singleton kept across
 * scene loads.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Members cross to Java as their ordinal ints and come back as decimal strings, so reordering
    /// or inserting members changes the numbers both sides agree on.
    /// </summary>
    public enum eMyAdsTypes
    {
        FULL_SCREEN,		// 全屏类型
        FULL_SCREEN_WITH_VIDEO,	// 全屏带视频
        REWARD_VIDEO,		// 激励视频
        OPIFO,				// OPIFO
        VIVO_GRID,			// VIVO格子
        OPPO_BIG_PIC,       // OPPO图文组件大图
        NATIVE,             // 原生广告
        RESULT_FULL_SCREEN, // 结算全屏
        LOGIN_REWARD,       // 登录奖励
    }
    
    public class MyAdsManager : MonoBehaviour
    {
        //广告回调
        private Action<eMyAdsTypes, bool> callback;

        // 中文翻译表
        private Dictionary<string, string> cnMap = new Dictionary<string, string>();

        /// <summary>
		/// Unity Awake
		/// </summary>
        void Awake()
        {
            // Keys match exactly and case-sensitively, which is why both "play" and "Play" appear;
            // Dictionary.Add throws on a duplicate key, so repeating one here would make Awake
            // fail.
            cnMap.Add("LEVEL", "关卡");
            cnMap.Add("CHANGE BALL", "更换球球");
            cnMap.Add("OR HOLD", "或者按住");
            cnMap.Add("TAP TO PLAY", "点击开始");
            cnMap.Add("FOUL!", "犯规！");
            cnMap.Add("AWESOME!", "漂亮！");
            cnMap.Add("WELL DONE!", "干得好！");
            cnMap.Add("play", "选择");
            cnMap.Add("selected", "已选择");
            cnMap.Add("Earn stars", "赚取星星");
            cnMap.Add("Watch Video", "观看视频");
            cnMap.Add("Earn Free", "免费获得");
            cnMap.Add("Play", "选择");
            cnMap.Add("Selected", "已选择");
            cnMap.Add("Pointer!", "卡点！");
            cnMap.Add("CONGRATULATIONS!", "恭喜您！");
            cnMap.Add("CLOSE", "关闭");
            cnMap.Add("BONUS", "额外奖励");
        }
        
        /// <summary>
		/// 设置回调
		/// </summary>
        public void SetCallback(Action<eMyAdsTypes, bool> val)
        {
            callback = val;
        }

        /// <summary>
        /// Set only while Translate runs; a call made while it is set, such as one re-entered
        /// during the text assignments below, returns at once without touching its text.
        /// </summary>
        bool isProcess = false;

        public void Translate(Text text)
        {
            if (isProcess)
                return;

            isProcess = true;
            // A whole-string match replaces the text, e.g. "LEVEL" becomes "关卡". Anything else
            // gets partial replacements, e.g. "You earned 5 Stars" becomes "您获得了 5 星星", and the
            // result is logged.
            if (cnMap.ContainsKey(text.text))
            {
                text.text = cnMap[text.text];
            }
            else
            {
                text.text = text.text.Replace("Stars", "星星");
                text.text = text.text.Replace("You earned", "您获得了");
                UnityEngine.Debug.Log("##:" + text.text);
            }
            isProcess = false;
        }

		/// <summary>
		/// 显示广告
		/// </summary>
		public void ShowAds(eMyAdsTypes adsType, string arg)
        {
            try
            {
                UnityEngine.Debug.Log("####################ShowAds, adsType: " + adsType + ", " + arg);
                // When no ad is ready, the pending callback is fired with false and cleared
                // immediately, while preparation is requested for a later attempt.
                if (!IsAdsAvailable(adsType, arg))
                {
                    RequestAds(adsType, arg);
                    OnAdsResult(adsType, false);
                    return;
                }

                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    // Nothing is returned here; the outcome comes back asynchronously through
                    // OnAdsCompleted or OnAdsRejected.
                    jc.CallStatic("showAds", (int)adsType, arg);
                }
            }
            catch (Exception e)
            {
                // Any exception is turned into a failed result so the registered callback is not
                // left waiting.
                UnityEngine.Debug.Log("##: " + e.Message + ", " + e.StackTrace);
                OnAdsResult(adsType, false);
            }
        }

        /// <summary>
		/// 显示Toast
		/// </summary>
		public void ShowToast(String arg)
        {
            try
            {
                // Not wrapped in a using block here, because the runnable on the UI thread still
                // needs this object after this method returns.
                AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                // 将方法直接放到主线程上去执行
                using (AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                    {
                        // Released here, once the UI thread has used it.
                        using (androidJavaClass)
                        {
                            androidJavaClass.CallStatic("showToast", arg);
                        }
                    }));
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("##: " + e.Message + ", " + e.StackTrace);
            }
        }

        /// <summary>
		/// 隐藏广告
		/// </summary>
		public void HideAds(eMyAdsTypes adsType)
        {
            UnityEngine.Debug.Log("####################HideAds, adsType: " + adsType);
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    // Failures are only logged; hiding never touches the result callback.
                    jc.CallStatic("hideAds", (int)adsType);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("##: " + e.Message + ", " + e.StackTrace);
                UnityEngine.Debug.Log("#No hideAds");
                return;
            }
        }

		/// <summary>
		/// 广告可否已处理好，随时可以显示
		/// </summary>
		public bool IsAdsAvailable(eMyAdsTypes adsType, string arg)
        {
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    // Any exception yields false, so without the Java side ads count as never
                    // available and ShowAds always takes the request-and-fail route.
                    return jc.CallStatic<bool>("isAdsAvailable", (int)adsType, arg);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("##: " + e.Message + ", " + e.StackTrace);
                return false;
            }
        }

		/// <summary>
		/// 请求进行广告准备
		/// </summary>
		public bool RequestAds(eMyAdsTypes adsType, string arg)
        {
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    // The Java return value is passed through; ShowAds ignores it.
                    return jc.CallStatic<bool>("requestAds", (int)adsType, arg);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log("##: " + e.Message + ", " + e.StackTrace);
                return false;
            }
        }

		/// <summary>
		/// JAVA调用：广告结果
		/// </summary>
		/// <param name="adsType">广告类型</param>
		public void OnAdsCompleted(String adsType)
        {
            int type = -1;
            // For example, "2" maps to REWARD_VIDEO. Non-numeric input is dropped and the callback
            // stays pending. The cast does no range check, so "42" reaches the callback as an
            // undefined enum value.
            if (!int.TryParse(adsType, out type)) return;
            OnAdsResult((eMyAdsTypes)type, true);
        }

		/// <summary>
		/// JAVA调用：广告结果
		/// </summary>
		/// <param name="adsType">广告类型</param>
		public void OnAdsRejected(String adsType)
        {
            int type = -1;
            if (!int.TryParse(adsType, out type)) return;
            // Mirrors OnAdsCompleted but reports false.
            OnAdsResult((eMyAdsTypes)type, false);
        }

		/// <summary>
		/// 广告结果
		/// </summary>
		/// <param name="adsType">广告类型</param>
		/// <param name="result">结果</param>
		public void OnAdsResult(eMyAdsTypes adsType, bool result)
        {
            if (callback != null)
            {
                callback(adsType, result);
                // Clearing after the call makes each registration fire once; later results with no
                // callback only log.
                callback = null;
            }
            else
            {
                UnityEngine.Debug.Log("##RegisterCallback");
            }
        }
        
		/// <summary>
		/// 单例
		/// </summary>
        static MyAdsManager instance;
        public static MyAdsManager Instance
        {
            get
            {
                // The first access creates a persistent GameObject, and AddComponent runs Awake
                // there, filling the translation table before the instance is returned.
                if (null == instance)
                {
                    GameObject obj = new GameObject("MyAdsManager");
                    DontDestroyOnLoad(obj);
                    instance = obj.AddComponent<MyAdsManager>();
                }

                return instance;
            }
        }
    }
}
