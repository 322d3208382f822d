/*
 * Counts made videos in a static dictionary keyed "GameComment0", "GameComment1" and so on, and
 * copies each score into PlayerPrefs. Each frame it shows the play count, ad revenue and that
 * video count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameComment : MonoBehaviour {
    public const string  gameCommentStr = "GameComment";
    public const string PlayCount = "PlayCount";
    public const string AdRevenue = "AdRevenue";
    public static Dictionary<string,int> CommentIndexForHomeProp = new Dictionary<string, int>();
    public Text PlayCountText;
    public Text AdRevenueText;
    public Text VedioCount;
    
    // Start is called before the first frame update
    void Start(){
        // The static dictionary outlives scene loads, so it is emptied once the first PlayerPrefs
        // entry is gone, as after RestartBtn's DeleteAll.
        if (!PlayerPrefs.HasKey(gameCommentStr+0)){
            CommentIndexForHomeProp.Clear();
        }
      
    }

    // Update is called once per frame
    void Update(){
        PlayCountText.text = PlayerPrefs.GetInt(PlayCount).ToString();
        AdRevenueText.text = ((int)PlayerPrefs.GetFloat(AdRevenue)).ToString();
        VedioCount.text = "制作视频数:"+ ReturnDicCount().ToString();
        print(PlayerPrefs.GetFloat(AdRevenue));
        print(PlayerPrefs.GetInt(AdRevenue));
    }

    public static int ReturnDicCount(){
        return CommentIndexForHomeProp.Count;
    }
        public static void AddNewDicKey(int value){ // value为根据value直接而定的评分
        int dicCount = ReturnDicCount();
        // The suffix is the current count, so with three entries the new key is "GameComment3". A
        // PlayerPrefs value already stored under that key is kept, not overwritten.
        string key = gameCommentStr + dicCount;
        CommentIndexForHomeProp.Add(key, value);
       
        if (!PlayerPrefs.HasKey(key)){
            PlayerPrefs.SetInt(key, value);
        }
    }
}
