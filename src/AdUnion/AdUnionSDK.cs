/*
 * Shows a video ad on Android by getting the current UnityPlayer activity through JNI and creating
 * and showing the Java ad object on that activity.
 */
using UnityEngine;

namespace AdUnion
{
    public class AdUnionSDK
    {   
        public static void showVideo(string blockId)
        {
           
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The ad object is created inside the runnable, so both its construction and the show
            // call run on the Android UI thread and not on Unity's thread.
            currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                MobgiAdsListenerProxy mobgiAdsListenerProxy = new MobgiAdsListenerProxy();
                AndroidJavaObject mobgiVideoAd = new AndroidJavaObject("com.mobgi.MobgiVideoAd", currentActivity, mobgiAdsListenerProxy);
                mobgiVideoAd.Call("show", currentActivity, blockId);
            }));
        }

        public AdUnionSDK()
        {
        }

        void Update()
        {
        }
    }

    /// <summary>
    /// Implements the Java listener interface so the ad object can call back into C#, but every
    /// callback body is empty.
    /// </summary>
    class MobgiAdsListenerProxy : AndroidJavaProxy
    {
        public MobgiAdsListenerProxy() : base("com.mobgi.IMobgiAdsListener") { }
        public void onAdsReady(string blockId)
        {
        }

        public void onAdsPresent(string blockId)
        {
        }

        public void onAdsClick(string blockId)
        {
        }

        public void onAdsDismissed(string blockId, AndroidJavaObject finishState)
        {
            
        }

        public void onAdsFailure(string blockId, AndroidJavaObject mobgiAdsError, string message)
        {
            
        }

    }
}
