/*
 * In the Main scene it loads clothing ownership from Clothes.txt under persistentDataPath, writing
 * defaults first if the file is absent. It then labels each shop entry as in use, usable, or its
 * price. In the Game scene it instantiates the selected outfit under the second child of 人物_0, and
 * when isRead is set it calls Read on each SaveObject. clothesId and isRead are static, so a
 * choice made in Main carries into Game. switchClothes equips an owned outfit, or buys one with
 * the PlayerPrefs Money value, then rewrites the file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public BagData bag;
    [Header("存档部分")]
    public List<SaveObject> readList = new List<SaveObject>();
    public string SceneName;

    public static bool isRead = false;
    public GameObject Next;

    public List<GameObject> cloths = new List<GameObject>();
    [Header("换装部分")]
    public static int clothesId = 0;
    public Transform clothesScene;
    private Clothes clothes = new Clothes();
    private void Start()
    {
        // A Save value of 0 means there is no save; Save() sets it to 1, which shows Next in Main.
        if (!PlayerPrefs.HasKey("Save"))
            PlayerPrefs.SetInt("Save", 0); 
        if (SceneName == "Main")
        {
            if (PlayerPrefs.GetInt("Save") == 1)           //如果存在存档
                Next.SetActive(true);
            // On first run the defaults are written before reading, so readClothes always finds a
            // file.
            if (!File.Exists(Application.persistentDataPath + "/Clothes.txt"))
                saveClothes();
            readClothes();
            // A fresh Clothes has versions 1. A file with any other version is replaced by
            // defaults, with the owned flags copied over by index.
            if (clothes.versions != new Clothes().versions)
            {
                Clothes c = new Clothes();
                for (int i = 0; i < clothes.isCanBuy.Count; i++)
                {
                    c.isCanBuy[i] = clothes.isCanBuy[i];
                }
                clothes = c;
                saveClothes();
            }
            // Child i of clothesScene must line up with index i of the lists, since the labels are
            // chosen by that index.
            for(int i =0; i < clothes.isCanBuy.Count; i++)
            {
                if (clothes.isCanBuy[i])
                    if (clothesId == i)
                        clothesScene.GetChild(i).Find("Use").GetChild(0).GetComponent<Text>().text = "使用中";
                    else
                        clothesScene.GetChild(i).Find("Use").GetChild(0).GetComponent<Text>().text = "使用";
                else
                    clothesScene.GetChild(i).Find("Use").GetChild(0).GetComponent<Text>().text = clothes.money[i] + "元";

            }
            
        }
        if (SceneName == "Game")
        {
            Instantiate(cloths[clothesId], GameObject.Find("人物_0").transform.GetChild(1));
            if (isRead)
            {
                foreach (SaveObject save in readList)
                {
                    save.Read();
                }
            }
        }
    }
    
    /// <summary>
    /// If the outfit is neither owned nor affordable, nothing changes, though the file is still
    /// rewritten. For example, with Money 150, buying id 2 (120) leaves 30.
    /// </summary>
    public void switchClothes(int id)     //0,开袍子 1，开J袖 2，换汉服, 3,换topHot, 4 连衣裙  5.草帽
    {
        if (clothes.isCanBuy[id]) //买过
        {
            clothesScene.GetChild(clothesId).Find("Use").GetChild(0).GetComponent<Text>().text = "使用";
            clothesScene.GetChild(id).Find("Use").GetChild(0).GetComponent<Text>().text = "使用中";
            clothesId = id;
        }
        else if (PlayerPrefs.GetInt("Money") >= clothes.money[id])
        {
            PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money") - clothes.money[id]);
            clothes.isCanBuy[id] = true;
            clothesScene.GetChild(clothesId).Find("Use").GetChild(0).GetComponent<Text>().text = "使用";
            clothesScene.GetChild(id).Find("Use").GetChild(0).GetComponent<Text>().text = "使用中";
            clothesId = id;
        }
        saveClothes();
    }
    public int ExClothesId
    {
        set { clothesId = value; }
        get { return clothesId; }
    }
    public void setRead(bool i)
    {
        isRead = i;
    }

    public void Save()
    {
        PlayerPrefs.SetInt("Save",1);
    }

    public void read()
    {
        isRead = true;
    }


    private void readClothes()
    {
        try
        {
            // JsonUtility.FromJson throws ArgumentException on malformed JSON; catching it keeps
            // the current clothes.
            Clothes loaded = JsonUtility.FromJson<Clothes>(File.ReadAllText(Application.persistentDataPath + "/Clothes.txt"));
            if (loaded != null)
                clothes = loaded;
        }
        catch (System.ArgumentException)
        {
        }
    }
    private void saveClothes()
    {
        print(Application.persistentDataPath + "/Clothes.txt");
        File.WriteAllText(Application.persistentDataPath + "/Clothes.txt", JsonUtility.ToJson(clothes));
    }
}
/// <summary>
/// Serializable so JsonUtility writes versions, isCanBuy and money to Clothes.txt.
/// </summary>
[System.Serializable]
class Clothes
{
    public int versions;
    public List<bool> isCanBuy;
    public List<int> money;
    /// <summary>
    /// Six outfits by default: indices 0, 1 and 5 are owned at price 0, while 2, 3 and 4 cost 120,
    /// 100 and 88.
    /// </summary>
    public Clothes()
    {

        this.versions = 1;
        this.isCanBuy = new List<bool> { true, true, false, false, false, true };
        this.money = new List<int> { 0, 0, 120, 100, 88, 0 };
    }
}
