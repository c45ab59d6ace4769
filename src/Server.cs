using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class Server : MonoBehaviour
{
    [Range(0, 65535)]
    public int port;
    static Room room = new Room();
    private void Start()
    {
        IPEndPoint point = new IPEndPoint(IPAddress.Parse("127.0.0.1"), port);
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.Bind(point);
        print("服务器绑定连接");
        // Up to 10 pending connections may queue, so the client's connect made before BeginAccept
        // is still accepted.
        socket.Listen(10);
        print("服务器开始监听");
        // OpenClient needs a Client component on the same GameObject; GetComponent returning none
        // would throw here.
        GetComponent<Client>().OpenClient(port);
        socket.BeginAccept(new System.AsyncCallback(CallBackAccept), socket);
    }
    /// <summary>
    /// Handles a single connection: BeginAccept is not posted again and the listener is closed.
    /// </summary>
    static void CallBackAccept(System.IAsyncResult ar)
    {
        print("开始接受");
        Socket temp = (Socket)ar.AsyncState;
        Socket clientSocket = temp.EndAccept(ar);
        temp.Close();
        print("连接上客户端" + clientSocket.RemoteEndPoint);
        send(clientSocket, room);
        print("发送了消息");
    }
    static void send(Socket socket, object obj)
    {

        try
        {
            // For RoomPeople 0 the payload is Room's type name, a newline, then {"RoomPeople":0}.
            byte[] temp = new NetTools().ClassToByte(obj);
            socket.BeginSend(temp, 0, temp.Length, SocketFlags.None, (asyncResult) =>
            {
                try
                {
                    // EndSend returns the number of bytes sent, which is logged before the socket
                    // closes.
                    int len = socket.EndSend(asyncResult);
                    print("发送长度：" + len);
                    // The client socket closes after the whole send has completed, or when it fails.
                    socket.Close();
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
            socket.Close();
        }
    }
}
