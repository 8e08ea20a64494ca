using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void M1_StartShowsProfileAndGivesTheGiftCaseOnce()
    {
        Play.Start(prefs: "myKills=i:7\n");
        Play.Do("wait 2");
        Assert.Equal("7", Play.Text("charFrame/myKills/count"));
        Assert.Equal("v " + Application.version, Play.Text("ver"));
        Assert.Equal(1, PlayerPrefs.GetInt("cellGift"));
        Assert.Equal(1, PlayerPrefs.GetInt("boxCell"));
        Assert.True(Photon.Pun.PhotonNetwork.IsConnected);
        Assert.True(Play.Obj("Input").GetComponent<TMPro.TMP_InputField>().isFocused);

        PlayerPrefs.SetInt("boxCell", 0);
        Engine.LoadSceneNow(0);
        Play.Do("wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("boxCell"));
    }
}
