using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class Client : MonoBehaviour
{
    /// <summary>
    /// This buffer is static, so every Client instance shares it. One receive can fill at most 1024
    /// bytes of it.
    /// </summary>
    static byte[] bytes = new byte[1024];
    public string password;

    private string ip;

    IPEndPoint endPoint;
    private void Awake()
    {
        ip = "127.0.0.1";
    }
    //ip require 127.0.0.1
    public void OpenClient(int port)
    {
        print("客户端启动");
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        endPoint = new IPEndPoint(IPAddress.Parse(ip), port);
        try
        {
            //连接登录
            socket.BeginConnect(endPoint, (asyncResult) =>
            {
                try
                {
                    print("正在连接"+port);
                    socket.EndConnect(asyncResult);
                    // The receive starts only after EndConnect succeeds. If the connect fails, the
                    // catch below closes the socket.
                    socket.BeginReceive(bytes, 0, bytes.Length, SocketFlags.None, new System.AsyncCallback(asyncCallBack), socket);
                    print("连接成功");
                }
                catch (System.Exception e)
                {
                    print(e);
                    socket.Close();
                }
            }, socket);

        }
        catch (System.Exception e)
        {
            print(e);
        }
    }
    private static void asyncCallBack(System.IAsyncResult ar)
    {
        //获取接受数据返回的套接字
        Socket temp = (Socket)ar.AsyncState;
        try
        {
            temp.EndReceive(ar);
            
        }
        catch (System.Exception e)
        {
            print(e);
        }
        // The socket is closed whether EndReceive succeeded or threw, so each connection receives
        // at most once.
        temp.Close();
    }


}
