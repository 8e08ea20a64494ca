using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

public class ConnectToServer : MonoBehaviourPunCallbacks
{
    public static int myVariableValue2 = 0;
    void Start()
    {
        PhotonNetwork.ConnectUsingSettings(); // 포톤에 있는 서버들과 연결하는데 쓰이는 설정들을 포톤으로부터 얻은 것을 이용한다.
    }
    public override void OnConnectedToMaster()    //서버로 들어왔을 때 호출되는 override함수
    {
        MenuManager2.version = PhotonNetwork.AppVersion;
    }
}
