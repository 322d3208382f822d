/*
 * Exposes a static method and an instance method that each pass the same video block id to
 * AdUnionSDK.showVideo, which works only on Android.
 */
using AdUnion;
using System;
using UnityEngine;
using UnityEngine.UI;



public class AdvertiseMent : MonoBehaviour
{
    private AdUnionSDK adUnionSDK;

    // Use this for initialization
    void Start()
    {
        adUnionSDK = new AdUnionSDK();
    }

    public static void ShowNormalAD()
    {
      String blockid = "YOUR_VIDEO_BLOCK_ID";
      AdUnion.AdUnionSDK.showVideo(blockid);
      
    }

    public  void ShowNormalAD1()
    {
        String blockid = "YOUR_VIDEO_BLOCK_ID";
        AdUnion.AdUnionSDK.showVideo(blockid);
    }
}
