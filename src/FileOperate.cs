/*
 * Keeps two "key=value" text tables, an achievement score table and an accumulated time table, as
 * files under Application.persistentDataPath, seeding them from Resources text assets when they
 * are missing. Each method that touches a persistent file first calls WriteToPersist so the file
 * exists, then reads it whole with ReadAllLines and compares the text before each line's first '='
 * with a key. Writers rebuild the whole file as one string joined with "\n" and overwrite it, so
 * lines whose key does not match come back unchanged.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class FileOperate : MonoBehaviour
{
    public static string AchievementStorageTxtResourcesPath(){//用于读取资源文件夹中的成就评分表
        return "AchievementStorage";
    }

    public static string AchievementTimeTxtResourcesPath(){//用于读取资源文件夹中的累积时间表
        return "AchievementTime";
    }
    
    public static string AchievementStorageTxtStreamPath(){//用于读取StreamAsset路径下的数据评分表
        return Application.streamingAssetsPath + "/AchievementStorage.txt";
    }
    
    public static string AchievementTimeTxtStreamPath(){//用于读取StreamAsset路径下的累积时间表
        return Application.streamingAssetsPath + "/AchievementTime.txt";
    }
    
    public static string AchievementStorageTxtPersistPath(){//用于在persis路径下改写数据评分表
        return Application.persistentDataPath + "/AchievementStorage.txt";
    }
    
    public static string AchievementTimeTxtPersistPath(){//用于在persis路径下改写累积时间表
        return Application.persistentDataPath + "/AchievementTime.txt";
    }
    
    /// <summary>
    /// Returns the integer after '=' on the matching line. If several lines match, the last one
    /// wins, and a key that is not found yields 0. A matching line with a non-numeric value makes
    /// int.Parse throw.
    /// </summary>
    public static int ReadValue(string filePersist,string fileStream, string key){
        WriteToPersist(filePersist,fileStream);
        string[] lines = System.IO.File.ReadAllLines(filePersist);
        
        string line;
        int value=0;
        for (int i = 0; i < lines.Length; i++) {
            line= lines[i];
            if(key == line.Split('=')[0]){
                value = int.Parse(line.Split('=')[1]);
            }
        }
        print(value);
        return  value;
    }
    


    /// <summary>
    /// Resources.Load returns null when no such asset exists, so reading .text then throws
    /// NullReferenceException.
    /// </summary>
    public static string ReadResources(string fileName){//专门用于读取resources下文件，使用时不需要带txt拓展名。
        return Resources.Load<TextAsset>(fileName).text;
    }

    /// <summary>
    /// Each line is compared with the name of every Transform in keys, so the result maps objects
    /// to their stored values. Objects without a line are left out, and a name that appears on two
    /// lines makes Dictionary.Add throw ArgumentException.
    /// </summary>
    public static Dictionary<Transform, int> ReadAllAchievementValue(string filePersist, string fileStream, List<Transform> keys){
        WriteToPersist(filePersist,fileStream);
        string[] lines = System.IO.File.ReadAllLines(filePersist);//文件路径
        string line;
        Dictionary<Transform,int> dic = new Dictionary<Transform, int>();
        for (int i = 0; i < lines.Length; i++) {
            line= lines[i];
            for (int j = 0; j < keys.Count; j++) {
                if(keys[j].name == line.Split('=')[0]){
                    dic.Add(keys[j],int.Parse(line.Split('=')[1]));
                }
            }
        }
        return  dic;
    }
    
    public static void ChangeAchievementKey(string key){ //修改成已实现的成就 AchievementsStorageTxt
        string filesPath = AchievementStorageTxtPersistPath();
        WriteToPersist(filesPath,AchievementStorageTxtStreamPath());
        string[] lines = System.IO.File.ReadAllLines(filesPath);
        string line;
        string changeFileStr = string.Empty;
        for (int i = 0; i < lines.Length; i++) {
            line = lines[i];
            if (key == line.Split('=')[0]){
                // For example, "Money1=0" becomes "Money1=1". Marking it again leaves it at 1, so
                // repeated calls change nothing.
                line = key + "=" + 1;
            }
            changeFileStr = changeFileStr + line + "\n";
        }
        System.IO.File.WriteAllText(filesPath, changeFileStr);
    }
        
    public static void AddAchievementTime(string key, int time){ //增加成就累计时间
        string filesPath = AchievementTimeTxtPersistPath();
        WriteToPersist(filesPath,AchievementTimeTxtStreamPath());
        string[] lines = System.IO.File.ReadAllLines(filesPath);
        string line;
        string changeFileStr = string.Empty;

        for (int i = 0; i < lines.Length; i++) {
            line = lines[i];
            if (key == line.Split('=')[0]){
                // For example, "Run=5" with time 3 becomes "Run=8", and a negative time subtracts.
                line = key + "=" + (int.Parse(line.Split('=')[1]) + time);
            }
            changeFileStr = changeFileStr + line + "\n";
        }
        System.IO.File.WriteAllText(filesPath, changeFileStr);
    }

    public static void ChangeAchievementTimeToZero(string key){// 重置成就时间
        string filesPath = AchievementTimeTxtPersistPath();
        WriteToPersist(filesPath,AchievementTimeTxtStreamPath());
        string[] lines = System.IO.File.ReadAllLines(filesPath);
        string line;
        string changeFileStr = string.Empty;
        
        for (int i = 0; i < lines.Length; i++) {
            line = lines[i];
            if (key == line.Split('=')[0]){
                line = key + "=" + 0;
            }
            changeFileStr = changeFileStr + line + "\n";
        }
        System.IO.File.WriteAllText(filesPath, changeFileStr);
    }
    
    
    /// <summary>
    /// Only PersistFilePath is checked, but both tables are written from Resources. If just one
    /// persistent file is missing, the other is also overwritten with its initial content.
    /// </summary>
    private static void WriteToPersist(string PersistFilePath, string StreamFilePath){
        if (!System.IO.File.Exists(PersistFilePath)){
            string storageContent = ReadResources(AchievementStorageTxtResourcesPath());//StreamAsset下没有权限，只能利用resources路径
            string timeContent = ReadResources(AchievementTimeTxtResourcesPath());
            System.IO.File.WriteAllText(AchievementStorageTxtPersistPath(), storageContent);
            System.IO.File.WriteAllText(AchievementTimeTxtPersistPath(), timeContent);
        }
    }
    
}
