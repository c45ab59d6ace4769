/*
 * ClassToByte writes the assembly-qualified type name, a newline, then JsonUtility JSON, all as
 * UTF-8. ByteToClass splits at the first newline, resolves that type and parses the rest as JSON.
 * TransformVieo and Room are payloads for this format.
 */
using UnityEngine;
using System.Text;
using System;


public class NetTools
{
    public byte[] ClassToByte(object obj)   //类 变 byte
    {
        // ByteToClass on this empty array returns null, because there is no newline to split on.
        if (obj == null)
            return new byte[0];
        string text = obj.GetType().AssemblyQualifiedName + "\n" + JsonUtility.ToJson(obj);
        return Encoding.UTF8.GetBytes(text);
    }
    public object ByteToClass(byte[] bytes,int len)    //byte变类
    {
        string text = Encoding.UTF8.GetString(bytes, 0, len);
        int split = text.IndexOf('\n');
        if (split < 0)
            return null;
        Type type = Type.GetType(text.Substring(0, split));
        // Types without [Serializable] are refused, giving null instead of an object.
        if (type == null || !type.IsSerializable)
            return null;
        return JsonUtility.FromJson(text.Substring(split + 1), type);
    }
}
[Serializable]             //序列化
public class TransformVieo
{
    public int id;
    public float[] pos = new float[3];
    public float[] Angle = new float[3];
    public float[] Scale = new float[3];
}
[Serializable]
public class Room
{
    public int RoomPeople;
}
