/*
 * Writes or reads one save file per component, chosen by saveMode: player stats and bag, the map
 * grid, or enemies. Save builds a SavePlayer, takes the RandomFloor's SaveMap, or builds a
 * SaveEneny, and writes it with BinaryFormatter to name.txt under persistentDataPath. Read
 * deserializes that file through a binder that admits only the save types and integer lists, then
 * pushes the data back as stats and bag slots, rebuilt tile objects, or respawned enemies. Each
 * mode relies on this object: player mode needs 属性, map mode needs RandomFloor, and enemy mode
 * takes its enemies from this object's own children.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
public class SaveObject : MonoBehaviour
{
    public string name;
    public SaveMode saveMode;
    private string path;
    public WeaponBooks weapon;
    public GoodBooks good;

    //只允许读取存档类型
    private class SaveBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves each type name the formatter asks for. SavePlayer, SaveMap, SaveEneny and any
        /// List&lt;int&gt; (whose generic name starts with the given prefix) are loaded from the
        /// named assembly. Any other name throws SerializationException, which makes Deserialize
        /// fail.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(SavePlayer).FullName || typeName == typeof(SaveMap).FullName || typeName == typeof(SaveEneny).FullName
                || typeName.StartsWith("System.Collections.Generic.List`1[[System.Int32"))
            {
                return System.Type.GetType(typeName + ", " + assemblyName);
            }
            throw new SerializationException("不允许的类型：" + typeName);
        }
    }

    private SavePlayer player()
    {

        // Copies the stats from 属性, plus ExClothesId and the position. Bag slots are flattened
        // into three lists in slot order, so index i of each list describes slot i.
        属性 SX = GetComponent<属性>();
        BagData bagData = GameObject.Find("GameManner").GetComponent<GameManager>().bag;
        SavePlayer data = new SavePlayer();
        data.Hp = SX.Hp; data.MaxHp = SX.MaxHp;
        data.Mp = SX.Mp;data.Df=SX.Df;
        data.MaxMp = SX.MaxMp;data.MaxDf=SX.MaxDf;
        data.Lv = SX.Lv;
        data.Exp = SX.Exp;
        data.MaxExp = SX.MaxExp;
        data.Dice = SX.Dice;
        data.CloseId = GameObject.Find("GameManner").GetComponent<GameManager>().ExClothesId;
        data.x = transform.position.x;
        data.y = transform.position.y;
        foreach(var item in bagData.Bag)
        {
            data.BagId.Add(item.id);
            data.BagNum.Add(item.num);
            data.BagType.Add((int)item.goodsType);
        } 
        return data;
    }

    private SaveMap map()
    {
        return GetComponent<RandomFloor>().map;
    }
    private SaveEneny enemy()
    {
        // Row i of enemyData holds child i's x and y, and enemyNum tells Read how many rows to
        // use.
        SaveEneny data = new SaveEneny();
        data.time = GameObject.Find("刷怪机").GetComponent<刷怪>().time;
        for(int i=0;i< transform.childCount; i++)
        {
            data.enemyData[i, 0] = transform.GetChild(i).position.x;
            data.enemyData[i, 1] = transform.GetChild(i).position.y;
        }
        data.enemyNum = transform.childCount;
        return data;
    }
    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();  
        // File.Create replaces an earlier file of the same name. A saveMode matching none of the
        // branches leaves the file empty.
        path = Application.persistentDataPath + "/"+name+".txt"; 
        using FileStream file = File.Create(path);
        if (saveMode == SaveMode.player)
        {
            SavePlayer player = this.player();
            bf.Serialize(file, player);
        }
        else if(saveMode == SaveMode.map)
        {
            
            SaveMap mapData = map();
            bf.Serialize(file, mapData);
            
        }
        else if(saveMode == SaveMode.enemy)
        {
            
            SaveEneny enemy = this.enemy();
            bf.Serialize(file, enemy);
        }
        print("保存成功，路径："+path);
        file.Close();
    }
    public void Read()
    {
        path = Application.persistentDataPath + "/" + name + ".txt";  //保存路径
        BinaryFormatter bf = new BinaryFormatter(); 
        bf.Binder = new SaveBinder();
        using FileStream file = File.Open(path, FileMode.Open);//打开文件
        // FileMode.Open needs the file to exist, and the cast in each branch below needs the file
        // to hold that mode's type.
        object Save = bf.Deserialize(file);//读取文件
        file.Close();
        if (saveMode == SaveMode.player)
        {
            属性 SX =GetComponent<属性>();
            BagData bagData = GameObject.Find("GameManner").GetComponent<GameManager>().bag;
            SavePlayer data = (SavePlayer)Save;

            SX.Hp = data.Hp;SX.MaxHp = data.MaxHp;
            SX.Mp = data.Mp;SX.MaxMp = data.MaxMp;
            SX.Df = data.Df;SX.MaxDf = data.MaxDf;
            SX.Lv = data.Lv;
            SX.Exp = data.Exp;
            SX.MaxExp = data.MaxExp;
            SX.Dice = data.Dice;
            GameObject.Find("GameManner").GetComponent<GameManager>().ExClothesId= data.CloseId ;
            transform.position = new Vector3(data.x, data.y,0);
            //数组读取
            for (int i = 0; i < bagData.Bag.Count; i++)
            {
                // Slot i is restored from index i of the saved lists, so the lists must be at
                // least as long as the bag. After each slot, slot 12's id is also handed to the
                // WQSZ on the first child, which rebuilds the held weapon when its id changes.
                bagData.Bag[i].id = data.BagId[i];
                bagData.Bag[i].goodsType = (BagId.GoodsType)data.BagType[i];
                bagData.Bag[i].num = data.BagNum[i];
                // 999 is the id an empty slot carries; forging writes it when it empties a stack.
                bagData.Bag[i].isNone = data.BagId[i] == 999;
                //图片匹配
                if (data.BagType[i]== 0)//武器
                {
                    // BagType 0 takes the sprite from the weapon table by id, 1 takes it from the
                    // goods table, and any other value gets no sprite.
                    bagData.Bag[i].sprite = weapon.weapons[data.BagId[i]].sprite;
                }
                else if (data.BagType[i] == 1)//物品
                {
                    bagData.Bag[i].sprite = good.goodAllariles[data.BagId[i]].sprite;

                }
                else
                {
                    bagData.Bag[i].sprite = null;

                }
                //映射武器图片
                transform.GetChild(0).GetComponent<WQSZ>().id = data.BagId[12];

            }
        }
        else if(saveMode== SaveMode.map)
        {
            //打开地图数据
            RandomFloor RF = GetComponent<RandomFloor>();
            SaveMap mapData = (SaveMap)Save;
            RF.map = mapData;
            //清空父级下的所有子对象
            for (int i = 0; i < RF.father_grass.childCount; i++)
            {
                // Destroy is deferred to the end of the frame. The index loop therefore reaches
                // every old tile, and the old tiles disappear after the new ones are built.
                Destroy(RF.father_grass.GetChild(i).gameObject);
            }
            for (int i = 0; i < RF.father_rock.childCount; i++)
            {
                Destroy(RF.father_rock.GetChild(i).gameObject);
            }
            for (int i = 0; i < RF.father_tree.childCount; i++)
            {
                Destroy(RF.father_tree.GetChild(i).gameObject);
            }
            //读取
            Vector2 old = RF.StartPos;
            Vector2 StartPos= RF.StartPos;
            // Row i is placed at StartPos.y + i and column j at StartPos.x + j: with StartPos
            // (-5,-5), cell [1,2] lands at (-3,-4). Code 0 is grass, 1 is rock, and 2 is grass
            // under a tree that gets the bag for its drops; other codes place nothing.
            for(int i = 0; i < RF.h; i++)
            {
                for(int j = 0; j < RF.w; j++)
                {
                    if (mapData.map[i, j]==0)
                    {
                        GameObject grass1 = Instantiate(RF.grass, StartPos, Quaternion.identity);
                        grass1.transform.SetParent(RF.father_grass);
                        
                    }
                    else if(mapData.map[i, j] == 1)
                    {
                        GameObject rock = Instantiate(RF.rock, StartPos, Quaternion.identity);
                        rock.transform.SetParent(RF.father_rock);
                    }
                    else if(mapData.map[i, j] == 2)
                    {
                        GameObject grass1 = Instantiate(RF.grass, StartPos, Quaternion.identity);
                        grass1.transform.SetParent(RF.father_grass);
                        GameObject tree = Instantiate(RF.tree, StartPos, Quaternion.identity);
                        tree.transform.SetParent(RF.father_tree);
                        tree.GetComponent<Tree>().bagData = RF.bagData;//强子给子级
                    }
                    StartPos.x++;
                }
                StartPos.x = old.x;
                StartPos.y++;
            }

        }
        else if(saveMode== SaveMode.enemy)
        {
            SaveEneny enemy = (SaveEneny)Save;
            刷怪 刷怪机 = GameObject.Find("刷怪机").GetComponent<刷怪>();
            // Restoring the count and the clock lets the spawner continue its growth and its
            // 10-minute check. Every saved position comes back as a Mouster parented to this
            // object.
            刷怪机.NowMouster =enemy.enemyNum;
            刷怪机.time = enemy.time;
            for(int i =0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            for(int i = 0; i < enemy.enemyNum; i++)
            {
                Instantiate(刷怪机.Mouster, new Vector2(enemy.enemyData[i,0], enemy.enemyData[i, 1]), Quaternion.identity,transform);
            }
        }
    }
}
