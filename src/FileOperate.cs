using System.Collections.Generic;
using System.IO;
using UnityEngine;


/// <summary>
/// Achievement data lives in two "key=value" text files, seeded from Resources into the persistent
/// data folder and rewritten whole on every change.
/// </summary>
public class FileOperate : MonoBehaviour
{
    public static string AchievementStorageTxtResoucesPath(){//用于读取资源文件夹中的成就评分表
        string AchievementStoragePath = "AchievementStorage";
        return AchievementStoragePath;
    }

    public static string AchievementTimeTxtResoucesPath(){//用于读取资源文件夹中的累积时间表
        string AchievementTimePath = "AchievementTime";
        return AchievementTimePath;
    }
    
    public static string AchievementStorageTxtStreamPath(){//用于读取StreamAsset路径下的数据评分表
        string AchievementStoragePath = Application.streamingAssetsPath + "/AchievementStorage.txt";
        return AchievementStoragePath;
    }
    
    public static string AchievementTimeTxtStreamPath(){//用于读取StreamAsset路径下的累积时间表
        string AchievementTimePath = Application.streamingAssetsPath + "/AchievementTime.txt";
        return AchievementTimePath;
    }
    
    public static string AchievementStorageTxtPersistPath(){//用于在persis路径下改写数据评分表
        string AchievementStoragePath = Application.persistentDataPath + "/AchievementStorage.txt";
        return AchievementStoragePath;
    }
    
    public static string AchievementTimeTxtPersistPath(){//用于在persis路径下改写累积时间表
        string AchievementTimePath = Application.persistentDataPath + "/AchievementTime.txt";
        return AchievementTimePath;
    }
    
    /// <summary>
    /// Returns the value of the last line whose text before '=' equals key, or 0 if none matches; a
    /// matching line without '=' throws when indexed.
    /// </summary>
    public static int ReadValue(string filePersist,string fileStream, string key){
        WriteToPersist(filePersist,fileStream);
        string[] a = System.IO.File.ReadAllLines(filePersist);
        
        string C;
        int b=0;
        for (int i = 0; i < a.Length; i++) {
            C= a[i];
            if(key == C.Split('=')[0]){
                b = int.Parse(C.Split('=')[1]);
            }
        }
        print(b);
        return  b;
    }
    


    /// <summary>
    /// fileName has no extension; a missing asset makes Load return null and the .text access
    /// throw.
    /// </summary>
    public static string ReadResources(string fileName){//专门用于读取resources下文件，使用时不需要带txt拓展名。
        string Str = Resources.Load<TextAsset>(fileName).text.ToString();
        return Str;
    }

    /// <summary>
    /// A file holding the same key twice makes Dictionary.Add throw on the second match.
    /// </summary>
    public static Dictionary<Transform, int> ReadAllAchievementValue(string filePersist, string fileStream, List<Transform> keys){
        WriteToPersist(filePersist,fileStream);
        string[] a = System.IO.File.ReadAllLines(filePersist);//文件路径
        string Str;
        Dictionary<Transform,int> dic = new Dictionary<Transform, int>();
        // Indexed by line, not by key, so unmatched lines leave zeros that are never read.
        int[] values = new int[a.Length];
        for (int i = 0; i < a.Length; i++) {
            Str= a[i];
            for (int j = 0; j < keys.Count; j++) {
                if(keys[j].name == Str.Split('=')[0]){
                    values[i] = int.Parse(Str.Split('=')[1]);
                    dic.Add(keys[j],values[i]);
                }
            }
        }
        return  dic;
    }
    
    /// <summary>
    /// Sets the key's line to "key=1"; lines are rejoined with "\n", so the file always ends with a
    /// newline.
    /// </summary>
    public static void ChangeAchievementKey(string key){ //修改成已实现的成就 AchievementsStorageTxt
        string filesPath = AchievementStorageTxtPersistPath();
        WriteToPersist(filesPath,AchievementStorageTxtStreamPath());
        string[] a = System.IO.File.ReadAllLines(filesPath);
        string c;
        string changeFileStr = string.Empty;
        for (int i = 0; i < a.Length; i++) {
            c = a[i];
            if (key == c.Split('=')[0]){
                c = key + "=" + 1;
            }
            changeFileStr = changeFileStr + c + "\n";
        }
        System.IO.File.WriteAllText(filesPath, changeFileStr);
    }
        
    /// <summary>
    /// Adds time to the key's stored count, e.g. "Live=5" plus 3 becomes "Live=8"; int.Parse throws
    /// on a non-numeric value.
    /// </summary>
    public static void AddAchievementTime(string key, int time){ //增加成就累计时间
        string filesPath = AchievementTimeTxtPersistPath();
        WriteToPersist(filesPath,AchievementTimeTxtStreamPath());
        string[] a = System.IO.File.ReadAllLines(filesPath);
        string c;
        string changeFileStr = string.Empty;

        for (int i = 0; i < a.Length; i++) {
            c = a[i];
            if (key == c.Split('=')[0]){
                int temp = int.Parse(c.Split('=')[1]);
                int temp2=  temp+time;
                c = key + "=" + temp2;
            }
            changeFileStr = changeFileStr + c + "\n";
        }
        System.IO.File.WriteAllText(filesPath, changeFileStr);
    }

    public static void ChangeAchievementTimeToZero(string key){// 重置成就时间
        string filesPath = AchievementTimeTxtPersistPath();
        WriteToPersist(filesPath,AchievementTimeTxtStreamPath());
        string[] a = System.IO.File.ReadAllLines(filesPath);
        string c;
        string changeFileStr = string.Empty;
        
        for (int i = 0; i < a.Length; i++) {
            c = a[i];
            if (key == c.Split('=')[0]){
                c = key + "=" + 0;
            }
            changeFileStr = changeFileStr + c + "\n";
        }
        System.IO.File.WriteAllText(filesPath, changeFileStr);
    }
    
    
    /// <summary>
    /// Copies both files whenever the one requested is missing, so a missing time file also
    /// overwrites the storage file and any unlocked achievements in it.
    /// </summary>
    private static void WriteToPersist(string PersistFilePath, string StreamFilePath){
        if (!System.IO.File.Exists(PersistFilePath)){
            // Content always comes from Resources; the StreamFilePath argument is never read.
            string streamPath = AchievementStorageTxtResoucesPath();//StreamAsset下没有权限，只能利用resources路径
            string timePath = AchievementTimeTxtResoucesPath();
            string streamContent = ReadResources(streamPath);
            string timeContent = ReadResources(timePath);
            System.IO.File.WriteAllText(AchievementStorageTxtPersistPath(), streamContent);
            System.IO.File.WriteAllText(AchievementTimeTxtPersistPath(), timeContent);
        }
    }
    
}
