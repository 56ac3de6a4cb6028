/*
 * Bridges C# calls to a static Java plugin class on Android through AndroidJavaClass. The Instance
 * getter runs init on every access. init fills the plugin class handle and the current Unity
 * activity once each, and only while they are null, so every method reached through Instance has
 * both ready. Each public method logs its own name, then calls CallStatic with a method name taken
 * from the string fields. Most calls pass the activity as the first argument; executeDelayTask,
 * setHandleName, finishCurrentActivity and back2Main do not. AndroidPluginCallback lets the Java
 * side call back into C# through onFinish.
 */
using System;
using UnityEngine;

public class UnityAdPlugin
{
    /// <summary>
    /// Java static method names passed to CallStatic. Each spelling must match the Java side
    /// exactly, so editing a string here changes which Java method is looked up.
    /// </summary>
    private static readonly string mExecuteDelayTask = "executeDelayTask";
    private static readonly string mSetHandleName = "setHandleName";
    private static readonly string mPreloadIntersitialAd = "preloadIntersitialAd";
    private static readonly string mShowIntersitialAdByPoint = "showIntersitialAdByPoint";
    private static readonly string mShowGameStartAd = "showGameStartAd";
    private static readonly string mShowGamePauseAd = "showGamePauseAd";
    private static readonly string mShowGameGiftAd = "showGameGiftAd";
    private static readonly string mShowGameExitAd = "showGameExitAd";
    private static readonly string mStopIntersistialAd = "stopIntersistialAd";
    private static readonly string mPreloadBannerAd = "preloadBannerAd";
    private static readonly string mShowBannerAd = "showBannerAd";
    private static readonly string mCloseBannerAd = "closeBannerAd";
    private static readonly string mDestroyBannerAd = "destroyBannerAd";
    private static readonly string mShowMoreGameAd = "showMoreGameAd";
    private static readonly string mShowGameScoreAd = "showGameScoreAd";
    private static readonly string mDestroy = "destroy";
    private static readonly string mShowToast = "showToast";

    private static readonly string mFinishCurrentActivity = "finishCurrentActivity";
    private static readonly string mPressBack = "pressBack";

    /// <summary>
    /// Created eagerly along with the type; its two Java handles stay null until init runs from the
    /// Instance getter.
    /// </summary>
    private static UnityAdPlugin mInstance = new UnityAdPlugin();

    /// <summary>
    /// Re-runs init on every access; after the first access init only performs two null checks.
    /// </summary>
    public static UnityAdPlugin Instance {
        get {
            mInstance.init ();
            return mInstance;
        }
    }


    // ********************  banner广告位置  ********************
    public enum BannerPos {
        BAD_POS_TOP_LEFT,  // 上左
        BAD_POS_TOP_CENTER,  // 上中
        BAD_POS_TOP_RIGHT,  // 上右

        BAD_POS_CENTER_LEFT,  // 中左
        BAD_POS_CENTER_CENTER,  // 中
        BAD_POS_CENTER_RIGHT,  // 中右

        BAD_POS_BOTTOM_LEFT,  // 下左
        BAD_POS_BOTTOM_CENTER,  // 下中
        BAD_POS_BOTTOM_RIGHT,  // 下右
    }

    //游戏状态
    public enum GameStatus {
        GameStart = 1,
        GamePause,
        GameExit,
        GameDead,
        Video,
    }

    /// <summary>
    /// Handle to the Java plugin class; init sets it lazily and this class never disposes it.
    /// </summary>
    private AndroidJavaClass mUnityAdPluginClass;

    /// <summary>
    /// Current Android activity, read once from UnityPlayer.currentActivity and passed as the first
    /// argument to most plugin calls.
    /// </summary>
    private AndroidJavaObject mActivity;

    // 预加载插屏广告
    public void preloadIntersitialAd ()
    {
        Debug.Log ("UnityAdPlugin_preloadIntersitialAd");

        // Like every call here, this works only on an instance obtained through Instance, because
        // both Java handles are null before init runs.
        mUnityAdPluginClass.CallStatic (mPreloadIntersitialAd, new object[1] { mActivity });
    }

    //显示插屏广告
    //um 游戏开始、暂停、结束、gift礼包  AndroidPluginCallback -> callback
    public void showIntersitialByPoint (GameStatus status, AndroidPluginCallback callback = null)
    {
        Debug.Log ("UnityAdPlugin_showIntersitialByPoint");

        // The status is sent as the decimal string of its enum value, so GameStatus.Video becomes
        // "5" and GamePause becomes "2". The callback is passed exactly as given, including null.
        mUnityAdPluginClass.CallStatic (mShowIntersitialAdByPoint, new object[3] { mActivity, ((int)status).ToString (), callback });
    }

    //游戏开始
    public void showGameStartAd (AndroidPluginCallback callback = null)
    {
        Debug.Log ("UnityAdPlugin_showGameStartAd");

        mUnityAdPluginClass.CallStatic (mShowGameStartAd, new object[2] { mActivity, callback });
    }

    //游戏暂停
    public void showGamePauseAd (AndroidPluginCallback callback = null)
    {
        Debug.Log ("UnityAdPlugin_showGamePauseAd");

        mUnityAdPluginClass.CallStatic (mShowGamePauseAd, new object[2] { mActivity, callback });
    }

    //gift礼物
    public void showGameGiftAd (AndroidPluginCallback callback = null)
    {
        Debug.Log ("UnityAdPlugin_showGameGiftAd");

        mUnityAdPluginClass.CallStatic (mShowGameGiftAd, new object[2] { mActivity, callback });
    }

    //游戏退出
    public void showGameExitAd (AndroidPluginCallback callback = null)
    {
        Debug.Log ("UnityAdPlugin_showGameExitAd");

        mUnityAdPluginClass.CallStatic (mShowGameExitAd, new object[2] { mActivity, callback });
    }

    // 关闭显示插屏广告
    public void stopIntersistialAd ()
    {
        Debug.Log ("UnityAdPlugin_stopIntersistialAd");

        mUnityAdPluginClass.CallStatic (mStopIntersistialAd, new object[1] { mActivity });
    }

    // 预加载Banner广告
    public void preloadBannerAd ()
    {
        Debug.Log ("UnityAdPlugin_preloadBannerAd");

        mUnityAdPluginClass.CallStatic (mPreloadBannerAd, new object[1] { mActivity });
    }

    // 显示Banner广告
    public void showBannerAd (BannerPos bannerPos)
    {
        Debug.Log ("UnityAdPlugin_showBannerAd");

        // The position is sent as its int value, so reordering the BannerPos members changes which
        // anchor the Java side receives.
        mUnityAdPluginClass.CallStatic (mShowBannerAd, new object[2] { mActivity, (int)bannerPos });
    }

    //关闭Banner广告
    public void closeBannerAd ()
    {
        Debug.Log ("UnityAdPlugin_closeBannerAd");

        mUnityAdPluginClass.CallStatic (mCloseBannerAd, new object[1] { mActivity });
    }

    //Banner广告
    public void destroyBannerAd ()
    {
        Debug.Log ("UnityAdPlugin_destroyBannerAd");

        mUnityAdPluginClass.CallStatic (mDestroyBannerAd, new object[1] { mActivity });
    }

    //更多游戏入口预留接口
    public void showMoreGameAd ()
    {
        Debug.Log ("UnityAdPlugin_showMoreGameAd");

        mUnityAdPluginClass.CallStatic (mShowMoreGameAd, new object[1] { mActivity });
    }

    //好感度弹框
    public void showGameScoreAd ()
    {
        Debug.Log ("UnityAdPlugin_showGameScoreAd");

        mUnityAdPluginClass.CallStatic (mShowGameScoreAd, new object[1] { mActivity });
    }

    //释放相关资源
    public void destroy ()
    {
        Debug.Log ("UnityAdPlugin_destroy");

        mUnityAdPluginClass.CallStatic (mDestroy, new object[1] { mActivity });
    }

    //执行延迟任务
    public void executeDelayTask (AndroidPluginCallback callback, int delayTime)
    {
        Debug.Log ("UnityAdPlugin_executeDelayTask");

        // The callback comes first and the delay second, with no activity argument; delayTime is
        // passed through unchanged.
        mUnityAdPluginClass.CallStatic (mExecuteDelayTask, new object[2] { callback, delayTime });
    }

    //设置接收android回调消息句柄
    public void setHandleName (string name)
    {
        Debug.Log ("UnityAdPlugin_setHandleName");

        // Sends only the name, with no activity argument.
        mUnityAdPluginClass.CallStatic (mSetHandleName, new object[1] { name });
    }

    //Toast
    public void showToast (string text)
    {
        Debug.Log ("UnityAdPlugin_showToast");

        mUnityAdPluginClass.CallStatic (mShowToast, new object[2] { mActivity, text });
    }

    public void finishCurrentActivity ()
    {
        Debug.Log ("UnityAdPlugin_finishCurrentActivity");

        // Called with an empty argument array, so the Java method is looked up as one that takes
        // no parameters.
        mUnityAdPluginClass.CallStatic (mFinishCurrentActivity, new object[0] { });
    }

    public void back2Main ()
    {
        Debug.Log ("UnityAdPlugin_back2Main");

        mUnityAdPluginClass.CallStatic (mPressBack, new object[0] { });
    }

    /// <summary>
    /// Proxy that implements the Java callback interface named in the base constructor, so Java
    /// code can hold it and call onFinish on it.
    /// </summary>
    public class AndroidPluginCallback : AndroidJavaProxy
    {
        /// <summary>
        /// Assign this before handing the proxy to a plugin call; while it is null, onFinish does
        /// nothing.
        /// </summary>
        public Action finishAction;
        public AndroidPluginCallback ()
            : base ("com.valnonex.cubesmash.mania.UnityAdCallBack")
        {
            
        }

        /// <summary>
        /// Called by name from the Java side; runs finishAction only when one has been assigned.
        /// </summary>
        public void onFinish ()
        {
            if (this.finishAction != null) {
                this.finishAction ();
            }
        }
    }

    /// <summary>
    /// Each handle is created only while it is null, so repeated calls from Instance keep the first
    /// class handle and activity.
    /// </summary>
    private void init ()
    {
        if (mUnityAdPluginClass == null) {
            mUnityAdPluginClass = new AndroidJavaClass ("com.valnonex.cubesmash.mania.UnityAdPlugin");
        }

        if (mActivity == null) {
            // The temporary UnityPlayer class handle is disposed by the using block, while the
            // activity object read from it is kept in mActivity.
            using (AndroidJavaClass mUnityPlayerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
                mActivity = mUnityPlayerClass.GetStatic<AndroidJavaObject> ("currentActivity");
            }
        }
    }
}
