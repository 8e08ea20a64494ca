/*
 * Photon RPC handlers and helpers for MenuManager2 that copy match events onto every client. Most
 * handlers take a slot number from 1 to 6 and write into that slot's own fields (vBoxCheck, move
 * and M, char and disc), or find that slot's character under newMain by the name "char" plus the
 * slot. Other handlers switch the virus-box glows by team half, clone virus objects beside a
 * character, or show banners in the "lobby number" title in English (language 1) or Ukrainian
 * (language 2). A disconnect reported for the slot stored in host by iHost starts hostAFK, which
 * leaves the match after one second.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using TMPro;
using ExitGames.Client.Photon;
using UnityEngine.UI;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Stores the slot in tempNumber; zero leaves vBoxTarget unchanged. Slots 1 to 3 light glow1 to
    /// glow3 and switch off glow4 to glow6, and slots 4 to 6 do the reverse; for example, slot 5
    /// lights glow4 to glow6. Other values change no glow.
    /// </summary>
    [PunRPC]
    void vBox(int tempMe)
    {
        tempNumber = tempMe;
        if (tempNumber != 0) { 
            vBoxTarget = newMain.transform.Find("char" + tempNumber).gameObject;
        }
        if (tempNumber > 0 && tempNumber < 4)
        {
            newMain.transform.Find("virusBox/pic/glow1").gameObject.SetActive(true);
            newMain.transform.Find("virusBox/pic/glow2").gameObject.SetActive(true);
            newMain.transform.Find("virusBox/pic/glow3").gameObject.SetActive(true);
            newMain.transform.Find("virusBox/pic/glow4").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow5").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow6").gameObject.SetActive(false);
        }
        if (tempNumber > 3 && tempNumber < 7)
        {
            newMain.transform.Find("virusBox/pic/glow4").gameObject.SetActive(true);
            newMain.transform.Find("virusBox/pic/glow5").gameObject.SetActive(true);
            newMain.transform.Find("virusBox/pic/glow6").gameObject.SetActive(true);
            newMain.transform.Find("virusBox/pic/glow1").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow2").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow3").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Codes 1 to 6 store the parameter in that slot's vBoxCheck field, and code 7 stores it in
    /// vBoxCheckX. Codes 8 and 9 are events that ignore the parameter for vBoxCheckX and set it to
    /// 2 or 3 themselves.
    /// </summary>
    [PunRPC]
    void MyVbox(int tempMe, int tempParameter)
    {
        if (tempMe == 1 )
        {
            vBoxCheck1 = tempParameter;
        }
        if (tempMe == 2)
        {
            vBoxCheck2 = tempParameter;
        }
        if (tempMe == 3 )
        {
            vBoxCheck3 = tempParameter;
        }
        if (tempMe == 4)
        {
            vBoxCheck4 = tempParameter;
        }
        if (tempMe == 5 )
        {
            vBoxCheck5 = tempParameter;
        }
        if (tempMe == 6)
        {
            vBoxCheck6 = tempParameter;
        }
        if (tempMe == 7)
        {
            vBoxCheckX = tempParameter;
        }
        if (tempMe == 8)
        {
            vBoxCheckX = 2;
            // Code 8 switches off all six glows regardless of which team half was lit by vBox.
            newMain.transform.Find("virusBox/pic/glow1").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow2").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow3").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow4").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow5").gameObject.SetActive(false);
            newMain.transform.Find("virusBox/pic/glow6").gameObject.SetActive(false);
            GameObject lobbyTitle = ui.transform.Find("lobby number").gameObject;
            // The title moves up 0.9 units on every arrival of code 8, so repeated arrivals add
            // up.
            lobbyTitle.transform.position += Vector3.up * 0.9f;
            lobbyTitle.SetActive(true);
            Text lobbyText = lobbyTitle.GetComponentInChildren<Text>();

            if (vBoxCheckX == 2)
            {
                if (language == 1)
                {
                    lobbyText.text = "Mobile Container activated";
                }
                if (language == 2)
                {
                    lobbyText.text = "Мобільний Контейнер активовано";
                }
            }
        }
        if (tempMe == 9)
        {
            vBoxCheckX = 3;
            // The null-conditional gives null when this client's slot has no character, so the tag
            // checks below are false and no dialogue opens.
            GameObject myCell = newMain.transform.Find("char" + myPlace)?.gameObject;
            
            GameObject lobbyTitle = ui.transform.Find("lobby number").gameObject;
            lobbyTitle.SetActive(true);
            Text lobbyText = lobbyTitle.GetComponentInChildren<Text>();

            // tempParameter is the team number: 1 for turquoise, 2 for purple. Every client sees
            // the banner, but only clients whose own character is tagged with that team get the
            // dialogue.
            if (tempParameter == 1)
            {
                if (language == 1)
                {
                    lobbyText.text = "The Turquoise Gang delivered a Mobile Container";
                }
                if (language == 2)
                {
                    lobbyText.text = "Бірюзова Банда доставила Мобільний Контейнер";
                }

                // Hides myUI, turns Gubby 180 degrees, moves dialogue frame 1 to the position of
                // frame 3 and shows it with its skip button, then sets masageCheck to 5 and starts
                // TypeText.
                if (myCell?.tag == "team" + tempParameter)
                {
                    myUI.SetActive(false);
                    newMain.transform.Find("Gubby").gameObject.transform.Rotate(0f, 180f, 0f);
                    GameObject myMessage = newMain.transform.Find("dialogue frame 1").gameObject;
                    GameObject dialogueFrame3 = newMain.transform.Find("dialogue frame 3").gameObject;
                    GameObject skipButton = myMessage.transform.Find("skip").gameObject;
                    myMessage.transform.position = dialogueFrame3.transform.position;
                    myMessage.SetActive(true);
                    skipButton.SetActive(true);
                    masageCheck = 5;
                    StartCoroutine(TypeText());
                }
            }
            if (tempParameter == 2) 
            {
                if (language == 1)
                {
                    lobbyText.text = "The Purple Gang delivered a Mobile Container";
                }
                if (language == 2)
                {
                    lobbyText.text = "Фіолетова Банда доставила Мобільний Контейнер";
                }

                // Same sequence for team 2, but with Gubby2 and the position of dialogue frame 2.
                if (myCell?.tag == "team" + tempParameter)
                {
                    myUI.SetActive(false);
                    newMain.transform.Find("Gubby2").gameObject.transform.Rotate(0f, 180f, 0f);
                    GameObject myMessage = newMain.transform.Find("dialogue frame 1").gameObject;
                    GameObject dialogueFrame2 = newMain.transform.Find("dialogue frame 2").gameObject;
                    GameObject skipButton = myMessage.transform.Find("skip").gameObject;
                    myMessage.transform.position = dialogueFrame2.transform.position;
                    myMessage.SetActive(true);
                    skipButton.SetActive(true);
                    masageCheck = 5;
                    StartCoroutine(TypeText());
                }
            }
        }
    }
    /// <summary>
    /// Turns grid steps into an offset from the slot's character. stepX 0 to 3 moves left by 0.5
    /// per step, and 4 or more moves right by 0.5 times (stepX minus 3): stepX 3 gives -1.5, stepX
    /// 4 gives +0.5. stepY always moves up: stepY 1 and 4 both give 0.5.
    /// </summary>
    [PunRPC]
    void viruses(int tempMe, int virusNumber, int stepX, int stepY, int direction, int sizeStep)
    {
        if (stepX < 4)
        {
            vDx = -0.5f * stepX;
        }
        else
        {
            vDx = 0.5f * (stepX - 3);
        }
        if (stepY < 4)
        {
            vDy = 0.5f * stepY;
        }
        else
        {
            vDy = 0.5f * (stepY-3);
        }

        GameObject tempTarget = newMain.transform.Find("char" + tempMe).gameObject;
        // The template is a child named "virus" plus the number, and the clone starts with the
        // target's rotation; direction 2 then turns it 180 degrees about Y.
        GameObject virusTemplate = newMain.transform.Find("virus" + virusNumber).gameObject;
        GameObject newVirus = Instantiate(virusTemplate, tempTarget.transform.position 
            + Vector3.right * vDx 
            + Vector3.up * vDy, Quaternion.identity);
        newVirus.transform.rotation = tempTarget.transform.rotation;

        if (direction == 2)
        {
            newVirus.transform.Rotate(0f, 180f, 0f);
        }

        newVirus.transform.parent = newMain.transform;
        // The tag stores the direction as text, such as "2". Unity accepts only tags defined in
        // the project, so each direction value used needs a matching tag.
        newVirus.tag = direction + "";
        // Scale is 0.4 plus 0.1 per size step on every axis: sizeStep 3 gives 0.7.
        tScale = 0.1f;
        tScale = tScale * sizeStep;
        newVirus.transform.localScale = new Vector3(0.4f + tScale, 0.4f + tScale, 0.4f + tScale);
        newVirus.SetActive(true);
    }

    /// <summary>
    /// Shows the info panel with an empty name and a red lost-connection message, waits one second,
    /// then starts LeaveC.
    /// </summary>
    IEnumerator hostAFK()
    {
        info.SetActive(true);
        GameObject myName = info.transform.Find("Name").gameObject;
        GameObject myDesc = info.transform.Find("Desc").gameObject;
        GameObject myPowerButton = info.transform.Find("off").gameObject;

        myName.GetComponentInChildren<UnityEngine.UI.Text>().text = "";
        UnityEngine.UI.Text descText = myDesc.GetComponentInChildren<UnityEngine.UI.Text>();
        if (language == 1)
        {
            descText.text = "<color=#EC5B81>Lost connection because the host is AFK.</color>";
        }
        if (language == 2)
        {
            descText.text = "<color=#EC5B81>Зв язок був втрачений через AFK хоста.</color>";
        }
        yield return new WaitForSeconds(1f);
        StartCoroutine(LeaveC());
    }
    /// <summary>
    /// Zeroes char, disc and discx for slots 1 to 6. The host check runs after the reset and does
    /// not depend on it.
    /// </summary>
    [PunRPC]
    void discx(int tempMe, int tempParameter)
    {
        if (tempMe == 1)
        {
            char1 = 0;
            disc1 = 0;
            disc1x = 0;
        }
        if (tempMe == 2)
        {
            char2 = 0;
            disc2 = 0;
            disc2x = 0;
        }
        if (tempMe == 3)
        {
            char3 = 0;
            disc3 = 0;
            disc3x = 0;
        }
        if (tempMe == 4)
        {
            char4 = 0;
            disc4 = 0;
            disc4x = 0;
        }
        if (tempMe == 5)
        {
            char5 = 0;
            disc5 = 0;
            disc5x = 0;
        }
        if (tempMe == 6)
        {
            char6 = 0;
            disc6 = 0;
            disc6x = 0;
        }
        if (tempMe == host)
        {
            StartCoroutine(hostAFK());
        }

    }
    /// <summary>
    /// Stores the movement string and number for slots 1 to 6; any other slot value changes
    /// nothing.
    /// </summary>
    [PunRPC]
    void legs(int tempMe, int tempParameter, string tempN)
    {
        if (tempMe == 1)
        {
            move1 = tempN;
            M1 = tempParameter;

        }
        if (tempMe == 2)
        {
            move2 = tempN;
            M2 = tempParameter;
        }
        if (tempMe == 3)
        {
            move3 = tempN;
            M3 = tempParameter;
        }
        if (tempMe == 4)
        {
            move4 = tempN;
            M4 = tempParameter;
        }
        if (tempMe == 5)
        {
            move5 = tempN;
            M5 = tempParameter;
        }
        if (tempMe == 6)
        {
            move6 = tempN;
            M6 = tempParameter;
        }
    }

    /// <summary>
    /// After a one-second wait, shows "Tale #" followed by LootMaker.server; both languages set the
    /// same text.
    /// </summary>
    IEnumerator lobbyN()
    {
        yield return new WaitForSeconds(1f);
        GameObject lobbyTitle = ui.transform.Find("lobby number").gameObject;
        lobbyTitle.SetActive(true);
        Text lobbyText = lobbyTitle.GetComponentInChildren<Text>();
        if (language == 1)
        {
            lobbyText.text = "Tale #" + LootMaker.server;
        }
        if (language == 2)
        {
            lobbyText.text = "Tale #" + LootMaker.server;
        }
    }

    /// <summary>
    /// Only values 1 and 2 have a field; other values are dropped.
    /// </summary>
    [PunRPC]
    void mobs(int tValue, string tempN)
    {
        if (tValue == 1)
        {
            mobA1 = tempN;
        }
        if (tValue == 2)
        {
            mobA2 = tempN;
        }
    }
    [PunRPC]
    void elevators(float ePoint1, float ePoint2)
    {
        ePoint1y = ePoint1;
        ePoint2y = ePoint2;
    }
    /// <summary>
    /// Stores the host's slot, which discx compares against to detect that the host left.
    /// </summary>
    [PunRPC]
    void iHost(int tempMe)
    {
        host = tempMe;
    }
    /// <summary>
    /// Plays "find2" on usedF only while its useGlow child is active, then clears usedF so a second
    /// press cannot replay it. The "s1" sound starts on every call.
    /// </summary>
    public void useF()
    {
        if (usedF != null && usedF.transform.Find("useGlow").gameObject.activeSelf)
        {
            usedF.GetComponent<Animator>().Play("find2");
            usedF = null;
        }
        soundX = "s" + 1;
        StartCoroutine(addSoundxC());
    }
}
