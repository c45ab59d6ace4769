/*
 * At start, round-trips the inspector-set Room through NetTools and prints RoomPeople, so 3 in
 * gives 3 out.
 */
using UnityEngine;
public class ToolsTest : MonoBehaviour
{
    public Room vieo;
    private void Start()
    {
        byte[] bin = new NetTools().ClassToByte(vieo);
        Room room = (Room)new NetTools().ByteToClass(bin, bin.Length);
        print(room.RoomPeople);
    }
}
